/*
 * Manages investment accounts and their dated trade records in a Jet (Access) database stored next
 * to the executable, and shows them in three DataWindow controls: an account list, a grid of
 * trades for the selected account, and a graph that is built at run time. Selecting a saved list
 * row calls readDetail and then readGraph; readGraph generates the graph's layout (makeDW), fills
 * its single data row (readGraphData), and then places bars, markers, lines and scale labels
 * (makeGraph). Each grid tracks edits in a row_status column ("I" for new, "U" for changed, "D"
 * for deleted), and saveFund and saveDetail turn those flags into SQL and then reload. The reset
 * and retrieve flags are raised around programmatic Reset, InsertRow and reloads so that the
 * ItemChanged and row-focus handlers ignore those events. Both save methods cast Parent to uc_main
 * and call its setStatus.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.IO;
using System.Diagnostics;
using System.Data.OleDb;

namespace mideNix
{
	public class uc_fund : UserControl
	{
		private Label labelLoanDelete;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private Label labelLoanAdd;
		private Label labelLoanSave;
		private PictureBox pictureBoxBg;
		private Sybase.DataWindow.DataWindowControl dw_graph;
		private Sybase.DataWindow.DataWindowControl dw_detail;
		private Label label1;
		private Label labelIncomeDelete;
		private Label labelIncomeAdd;
		private Label labelIncomeSave;
		/// <summary>
		/// Raised while dw_list is cleared or a row is deleted in code, so the dw_list ItemChanged
		/// and row-focus handlers return without acting.
		/// </summary>
		bool ib_resetChk = false;
		/// <summary>
		/// Set by any list edit or delete; saveFund refuses to run while it is false and clears it
		/// after writing.
		/// </summary>
		bool ib_saveChk = false;
		/// <summary>
		/// Raised while dw_detail is cleared or reloaded, so the detail handlers ignore the row and
		/// item events this causes.
		/// </summary>
		bool ib_detailResetChk = false;
		/// <summary>
		/// Raised by readFundList and labelLoanAdd_Click around their own inserts and SetRow calls;
		/// it silences the dw_list handlers and the date-picker handler on dw_detail.
		/// </summary>
		bool ib_retrieveChk = false;
		/// <summary>
		/// Shared by the read and save methods; each opens it if it is closed and closes it when
		/// done.
		/// </summary>
		OleDbConnection oleDbConnection1;
		OleDbCommand oleDbCommand1;
		/// <summary>
		/// Pending-edit flag for dw_detail; saveDetail checks and clears it the way saveFund uses
		/// ib_saveChk.
		/// </summary>
		bool ib_detailSaveChk = false;
		private Panel panel1;
		private Label label3;
		/// <summary>
		/// Used only by getRemainedMoney, which opens and closes it on every call, so the balance
		/// queries run on their own connection while readFundList holds oleDbConnection1 open.
		/// </summary>
		OleDbConnection oleDbConnection2;
		OleDbCommand oleDbCommand2;
		private Label label2;
		private Label label4;
		/// <summary>
		/// Chooses the trade type for detail rows: checked gives fundType 0 and unchecked gives 1.
		/// readDetail filters on it and saveDetail stores it with new rows.
		/// </summary>
		private RadioButton radioButtonIn;
		private RadioButton radioButtonOut;
		private Panel panel2;
		/// <summary>
		/// These three radios choose which detail column (fundmoney, fundamount or fundincome)
		/// readGraphData and makeGraph plot.
		/// </summary>
		private RadioButton radioButtonGraphMoney;
		private RadioButton radioButtonGraphRate;
		private RadioButton radioButtonGraphAmount;
		private System.ComponentModel.Container components;

		/// <summary>
		/// Must call InitializeComponent first, because that creates the connection and DataWindow
		/// objects configured below. The database file and the DataWindow library are then resolved
		/// against the startup folder, which replaces the fixed paths the designer assigned.
		/// </summary>
		public uc_fund()
		{
			InitializeComponent();
			String as_path;
			as_path = Application.StartupPath;

			oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\""+ as_path +"\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			// Both connections get the same string; they differ only in which methods use them.
			oleDbConnection2.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\""+ as_path +"\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";

			dw_list.LibraryList = as_path + "\\yuritdw.pbl";
			dw_detail.LibraryList = as_path + "\\yuritdw.pbl";
			dw_graph.LibraryList = as_path + "\\yuritdw.pbl";

			dw_list.DataWindowObject = "dw_fund";
			dw_detail.DataWindowObject = "dw_fund_detail";
			// dw_graph keeps this object only until the first readGraph, because makeDW replaces
			// it with dw_graph.Create.
			dw_graph.DataWindowObject = "dw_fund_income_graph";
			dw_list.SetRedrawOn();
			dw_detail.SetRedrawOn();
			dw_graph.SetRedrawOn();
		}

		/// <summary> 
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only components is released here; the child controls are disposed by base.Dispose
			// through the Controls collection.
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region 구성 요소 디자이너에서 생성한 코드 
		/// <summary> 
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(uc_fund));
            this.labelLoanDelete = new System.Windows.Forms.Label();
            this.dw_list = new Sybase.DataWindow.DataWindowControl();
            this.dw_graph = new Sybase.DataWindow.DataWindowControl();
            this.labelLoanAdd = new System.Windows.Forms.Label();
            this.labelLoanSave = new System.Windows.Forms.Label();
            this.pictureBoxBg = new System.Windows.Forms.PictureBox();
            this.dw_detail = new Sybase.DataWindow.DataWindowControl();
            this.label1 = new System.Windows.Forms.Label();
            this.labelIncomeDelete = new System.Windows.Forms.Label();
            this.labelIncomeAdd = new System.Windows.Forms.Label();
            this.labelIncomeSave = new System.Windows.Forms.Label();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.radioButtonIn = new System.Windows.Forms.RadioButton();
            this.radioButtonOut = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioButtonGraphMoney = new System.Windows.Forms.RadioButton();
            this.radioButtonGraphRate = new System.Windows.Forms.RadioButton();
            this.radioButtonGraphAmount = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelLoanDelete
            // 
            this.labelLoanDelete.BackColor = System.Drawing.Color.White;
            this.labelLoanDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelLoanDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelLoanDelete.Image")));
            this.labelLoanDelete.Location = new System.Drawing.Point(945, 237);
            this.labelLoanDelete.Name = "labelLoanDelete";
            this.labelLoanDelete.Size = new System.Drawing.Size(65, 23);
            this.labelLoanDelete.TabIndex = 76;
            this.labelLoanDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelLoanDelete.Visible = false;
            this.labelLoanDelete.Click += new System.EventHandler(this.labelLoanDelete_Click);
            // 
            // dw_list
            // 
            this.dw_list.DataWindowObject = "dw_fund";
            this.dw_list.LibraryList = "E:\\Project\\Lanrerel 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
            this.dw_list.Location = new System.Drawing.Point(9, 40);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.VerticalOnly;
            this.dw_list.Size = new System.Drawing.Size(344, 220);
            this.dw_list.TabIndex = 78;
            this.dw_list.Text = "dataWindowControl1";
            this.dw_list.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_list_ItemFocusChanged);
            this.dw_list.RowFocusChanged += new Sybase.DataWindow.RowFocusChangedEventHandler(this.dw_list_RowFocusChanged);
            this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
            this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
            // 
            // dw_graph
            // 
            this.dw_graph.DataWindowObject = "dw_fund_income_graph";
            this.dw_graph.LibraryList = "E:\\Project\\Lanrerel 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
            this.dw_graph.Location = new System.Drawing.Point(-174, 0);
            this.dw_graph.Name = "dw_graph";
            this.dw_graph.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.HorizontalOnly;
            this.dw_graph.Size = new System.Drawing.Size(992, 263);
            this.dw_graph.TabIndex = 79;
            this.dw_graph.Text = "dataWindowControl1";
            // 
            // labelLoanAdd
            // 
            this.labelLoanAdd.BackColor = System.Drawing.Color.White;
            this.labelLoanAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelLoanAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelLoanAdd.Image")));
            this.labelLoanAdd.Location = new System.Drawing.Point(875, 237);
            this.labelLoanAdd.Name = "labelLoanAdd";
            this.labelLoanAdd.Size = new System.Drawing.Size(65, 23);
            this.labelLoanAdd.TabIndex = 73;
            this.labelLoanAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelLoanAdd.Visible = false;
            this.labelLoanAdd.Click += new System.EventHandler(this.labelLoanAdd_Click);
            // 
            // labelLoanSave
            // 
            this.labelLoanSave.BackColor = System.Drawing.Color.White;
            this.labelLoanSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelLoanSave.Image = ((System.Drawing.Image)(resources.GetObject("labelLoanSave.Image")));
            this.labelLoanSave.Location = new System.Drawing.Point(269, 11);
            this.labelLoanSave.Name = "labelLoanSave";
            this.labelLoanSave.Size = new System.Drawing.Size(65, 23);
            this.labelLoanSave.TabIndex = 72;
            this.labelLoanSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelLoanSave.Click += new System.EventHandler(this.labelLoanSave_Click);
            // 
            // pictureBoxBg
            // 
            this.pictureBoxBg.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxBg.Image")));
            this.pictureBoxBg.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxBg.Name = "pictureBoxBg";
            this.pictureBoxBg.Size = new System.Drawing.Size(833, 550);
            this.pictureBoxBg.TabIndex = 71;
            this.pictureBoxBg.TabStop = false;
            // 
            // dw_detail
            // 
            this.dw_detail.DataWindowObject = "dw_fund_detail";
            this.dw_detail.LibraryList = "E:\\Project\\Lanrerel 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
            this.dw_detail.Location = new System.Drawing.Point(358, 40);
            this.dw_detail.Name = "dw_detail";
            this.dw_detail.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.VerticalOnly;
            this.dw_detail.Size = new System.Drawing.Size(468, 220);
            this.dw_detail.TabIndex = 83;
            this.dw_detail.Text = "dataWindowControl1";
            this.dw_detail.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_detail_ItemFocusChanged);
            this.dw_detail.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_detail_RowFocusChanging);
            this.dw_detail.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_detail_ItemChanged);
            this.dw_detail.DoubleClick += new System.EventHandler(this.dw_detail_DoubleClick);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
            this.label1.Location = new System.Drawing.Point(10, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(169, 22);
            this.label1.TabIndex = 84;
            this.label1.Text = "▶ 펀드/주식 정보";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelIncomeDelete
            // 
            this.labelIncomeDelete.BackColor = System.Drawing.Color.White;
            this.labelIncomeDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelIncomeDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelIncomeDelete.Image")));
            this.labelIncomeDelete.Location = new System.Drawing.Point(675, 11);
            this.labelIncomeDelete.Name = "labelIncomeDelete";
            this.labelIncomeDelete.Size = new System.Drawing.Size(65, 23);
            this.labelIncomeDelete.TabIndex = 88;
            this.labelIncomeDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelIncomeDelete.Click += new System.EventHandler(this.labelIncomeDelete_Click);
            // 
            // labelIncomeAdd
            // 
            this.labelIncomeAdd.BackColor = System.Drawing.Color.White;
            this.labelIncomeAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelIncomeAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelIncomeAdd.Image")));
            this.labelIncomeAdd.Location = new System.Drawing.Point(607, 11);
            this.labelIncomeAdd.Name = "labelIncomeAdd";
            this.labelIncomeAdd.Size = new System.Drawing.Size(65, 23);
            this.labelIncomeAdd.TabIndex = 87;
            this.labelIncomeAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelIncomeAdd.Click += new System.EventHandler(this.labelIncomeAdd_Click);
            // 
            // labelIncomeSave
            // 
            this.labelIncomeSave.BackColor = System.Drawing.Color.White;
            this.labelIncomeSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelIncomeSave.Image = ((System.Drawing.Image)(resources.GetObject("labelIncomeSave.Image")));
            this.labelIncomeSave.Location = new System.Drawing.Point(742, 11);
            this.labelIncomeSave.Name = "labelIncomeSave";
            this.labelIncomeSave.Size = new System.Drawing.Size(65, 23);
            this.labelIncomeSave.TabIndex = 86;
            this.labelIncomeSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelIncomeSave.Click += new System.EventHandler(this.labelIncomeSave_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dw_graph);
            this.panel1.Location = new System.Drawing.Point(10, 282);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(816, 259);
            this.panel1.TabIndex = 89;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Location = new System.Drawing.Point(199, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 22);
            this.label3.TabIndex = 90;
            this.label3.Text = "[펀드], [주식] 에서 계좌를 등록할 수 있습니다";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label3.Visible = false;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
            this.label2.Location = new System.Drawing.Point(357, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(138, 22);
            this.label2.TabIndex = 91;
            this.label2.Text = "▶ 선택 펀드/주식 관리";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
            this.label4.Location = new System.Drawing.Point(10, 263);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(325, 16);
            this.label4.TabIndex = 92;
            this.label4.Text = "▶ 선택 주식/펀드 그래프";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // radioButtonIn
            // 
            this.radioButtonIn.Checked = true;
            this.radioButtonIn.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonIn.Image")));
            this.radioButtonIn.Location = new System.Drawing.Point(3, 0);
            this.radioButtonIn.Name = "radioButtonIn";
            this.radioButtonIn.Size = new System.Drawing.Size(50, 24);
            this.radioButtonIn.TabIndex = 93;
            this.radioButtonIn.TabStop = true;
            this.radioButtonIn.Text = "매수";
            // 
            // radioButtonOut
            // 
            this.radioButtonOut.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonOut.Image")));
            this.radioButtonOut.Location = new System.Drawing.Point(53, 0);
            this.radioButtonOut.Name = "radioButtonOut";
            this.radioButtonOut.Size = new System.Drawing.Size(50, 24);
            this.radioButtonOut.TabIndex = 94;
            this.radioButtonOut.Text = "매도";
            this.radioButtonOut.CheckedChanged += new System.EventHandler(this.radioButtonOut_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
            this.panel2.Controls.Add(this.radioButtonIn);
            this.panel2.Controls.Add(this.radioButtonOut);
            this.panel2.Location = new System.Drawing.Point(497, 10);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(97, 19);
            this.panel2.TabIndex = 95;
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // radioButtonGraphMoney
            // 
            this.radioButtonGraphMoney.Checked = true;
            this.radioButtonGraphMoney.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonGraphMoney.Image")));
            this.radioButtonGraphMoney.Location = new System.Drawing.Point(168, 260);
            this.radioButtonGraphMoney.Name = "radioButtonGraphMoney";
            this.radioButtonGraphMoney.Size = new System.Drawing.Size(65, 21);
            this.radioButtonGraphMoney.TabIndex = 96;
            this.radioButtonGraphMoney.TabStop = true;
            this.radioButtonGraphMoney.Text = "매수가";
            this.radioButtonGraphMoney.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.radioButtonGraphMoney.CheckedChanged += new System.EventHandler(this.radioButtonGraphMoney_CheckedChanged);
            // 
            // radioButtonGraphRate
            // 
            this.radioButtonGraphRate.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonGraphRate.Image")));
            this.radioButtonGraphRate.Location = new System.Drawing.Point(314, 260);
            this.radioButtonGraphRate.Name = "radioButtonGraphRate";
            this.radioButtonGraphRate.Size = new System.Drawing.Size(65, 21);
            this.radioButtonGraphRate.TabIndex = 97;
            this.radioButtonGraphRate.Text = "수익율";
            this.radioButtonGraphRate.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.radioButtonGraphRate.CheckedChanged += new System.EventHandler(this.radioButtonGraphRate_CheckedChanged);
            // 
            // radioButtonGraphAmount
            // 
            this.radioButtonGraphAmount.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonGraphAmount.Image")));
            this.radioButtonGraphAmount.Location = new System.Drawing.Point(235, 260);
            this.radioButtonGraphAmount.Name = "radioButtonGraphAmount";
            this.radioButtonGraphAmount.Size = new System.Drawing.Size(72, 21);
            this.radioButtonGraphAmount.TabIndex = 98;
            this.radioButtonGraphAmount.Text = "매수수량";
            this.radioButtonGraphAmount.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.radioButtonGraphAmount.CheckedChanged += new System.EventHandler(this.radioButtonGraphAmount_CheckedChanged);
            // 
            // uc_fund
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.radioButtonGraphAmount);
            this.Controls.Add(this.radioButtonGraphRate);
            this.Controls.Add(this.radioButtonGraphMoney);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelIncomeDelete);
            this.Controls.Add(this.labelIncomeAdd);
            this.Controls.Add(this.labelIncomeSave);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dw_detail);
            this.Controls.Add(this.labelLoanDelete);
            this.Controls.Add(this.dw_list);
            this.Controls.Add(this.labelLoanAdd);
            this.Controls.Add(this.labelLoanSave);
            this.Controls.Add(this.pictureBoxBg);
            this.Name = "uc_fund";
            this.Size = new System.Drawing.Size(997, 550);
            this.Load += new System.EventHandler(this.uc_fund_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Adds an unsaved account row at the top of the list and gives it focus and the highlight.
		/// ib_retrieveChk keeps the ItemChanged handler from turning the "I" flag into "U", and
		/// keeps RowFocusChanged from loading details for a row with no database id.
		/// </summary>
		private void labelLoanAdd_Click(object sender, EventArgs e)
		{

			try{
				ib_retrieveChk = true;
				int ll_ins;
				// InsertRow(1) inserts before the current first row and returns the new row's
				// number, so ll_ins is 1.
				ll_ins = dw_list.InsertRow(1);
				dw_list.SetItemString(ll_ins,"row_status","I");
				// Clears the old highlight before the new row is highlighted, so only one row
				// appears selected.
				if(dw_list.CurrentRow > 0)
				{
					dw_list.SelectRow(dw_list.CurrentRow, false);
				}
				dw_list.SetRow(ll_ins);
				dw_list.SelectRow(ll_ins, true);
				ib_retrieveChk = false;
			}catch(Exception e1)
			{
				MessageBox.Show(e1.Message);
			}
		}

		/// <summary>
		/// Flags an edited list row "U" so saveFund updates it. Rows already flagged "I" keep that
		/// flag so they are inserted instead. Any edit also marks the list as needing a save.
		/// </summary>
		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			if(ib_resetChk) return;
			if(ib_retrieveChk) return;
			if(dw_list.GetItemString(e.RowNumber, "row_status")!="I")
				dw_list.SetItemString(e.RowNumber, "row_status","U");
			ib_saveChk = true;
		}

		private void dw_list_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
		{
		}

		/// <summary>
		/// Moves the selection highlight with the focus. The range check on the old row matters
		/// after a delete, when its number can exceed RowCount.
		/// </summary>
		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if(ib_resetChk) return;
			if(ib_retrieveChk) return;

			if(dw_list.RowCount > 0 && e.NewRowNumber >0)
				dw_list.SelectRow(e.NewRowNumber, true);
			if(e.CurrentRowNumber > 0 && e.CurrentRowNumber < dw_list.RowCount +1)
			{
				dw_list.SelectRow(e.CurrentRowNumber, false);
			}
		}

		/// <summary>
		/// Deletes the focused account. A row still flagged "I" has never been stored, so it is
		/// simply removed and a neighbouring row is shown. A stored row is flagged "D" and moved to
		/// the Delete buffer, where saveFund finds it and issues the SQL DELETE.
		/// </summary>
		private void labelLoanDelete_Click(object sender, EventArgs e)
		{
			//선택된 로우가 없으니 리턴
			if(dw_list.RowCount==0) return;

			//로우넘버
			int ll_row;
			// The current row is captured once; the "I" branch changes ll_row later to pick the
			// row to show after removal.
			ll_row = dw_list.CurrentRow;

			//메시지박스
			if(dw_list.RowCount==0)
			{
				MessageBox.Show("삭제할 자료가 없습니다.","확인",MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if(MessageBox.Show("정말로 삭제하시겠습니까 ?","알림",MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.No)
			{
				return;
			}
			
			//추가했다가 삭제하는 경우
			if(dw_list.GetItemString(ll_row,"row_status")=="I")
			{
				//디테일 리셋
				ib_detailResetChk = true;
				// The detail and graph belong to the row being removed, so both are cleared under
				// ib_detailResetChk to keep the detail handlers quiet.
				dw_detail.Reset();
				dw_graph.Reset();
				ib_detailResetChk = false;

				try
				{
					//리스트 리셋
					ib_resetChk = true;
					// ib_resetChk stops the row-focus handlers from running in the middle of
					// DeleteRow.
					dw_list.DeleteRow(ll_row);
					ib_resetChk = false;
				}
				catch(Exception er)
				{
					MessageBox.Show(er.Message);
				}
				try
				{
					//삭제 후 상세보기
					if(dw_list.RowCount >0)
					{
						// When the last row was deleted, focus moves up by one. For example, with
						// 3 rows and row 3 deleted, RowCount becomes 2 and ll_row goes from 3 to
						// 2.
						if(ll_row>dw_list.RowCount)
						{
							ll_row--;
						}
						try
						{
							dw_list.SetRow(ll_row);
							dw_list.SelectRow(ll_row, true);
							readDetail();
						}
						catch(Exception er)
						{
							string ls_err;
							ls_err = er.Message;
						}
					}
				}
				catch(Exception er)
				{
					// If showing the next row fails, the whole list is cleared under ib_resetChk
					// rather than left half-updated.
					ib_resetChk = true;
					dw_list.Reset();
					ib_resetChk = false;
				}
			}
			else
			{
				//fundID
				int feeID;
				feeID = Convert.ToInt32(dw_list.GetItemDouble(ll_row,"fundID"));

				dw_list.SetItemString(dw_list.CurrentRow,"row_status","D");
				// Moves the row from the Primary buffer to the Delete buffer of the same
				// DataWindow. It disappears from view, but saveFund can still read its fundid
				// through DeletedCount and DataBuffer.Delete.
				dw_list.RowsMove(dw_list.CurrentRow, dw_list.CurrentRow, Sybase.DataWindow.DataBuffer.Primary, dw_list, 1, Sybase.DataWindow.DataBuffer.Delete);
				
				//디테일 리셋
				ib_detailResetChk = true;
				dw_detail.Reset();
				dw_graph.Reset();
				ib_detailResetChk = false;
				// A delete on its own is enough to allow a save.
				ib_saveChk = true;
			}
		}

		private void labelLoanSave_Click(object sender, EventArgs e)
		{
			saveFund();
		}

		//계좌 저장
		private void saveFund()
		{
			// AcceptText commits a value still being edited in the current cell to the buffer, and
			// to the ItemChanged handling, before the pending-edit flag is checked.
			dw_list.AcceptText();
			if(!ib_saveChk)
			{
				MessageBox.Show("저장할 자료가 없습니다.","알림",MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			string ls_sql;
			int i,l_cnt;
			long bankID;
			

			l_cnt = dw_list.RowCount;
			// Every list row is checked first, so a single blank fundname stops the save before
			// any SQL runs.
			for(i=1;i<l_cnt+1;i++)
			{
				//자산명 체크
				if(dw_list.GetItemString(i,"fundname").Trim()=="")
				{
					MessageBox.Show("[펀드이름]을 입력하지 않은 자료가 있습니다.\r\n\r\n확인후 저장해주십시오.","알림",MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}
			
			// Deletions run first, then inserts and updates, all on oleDbConnection1, which is
			// closed at the end.
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed) oleDbConnection1.Open();

			//삭제
			l_cnt = dw_list.DeletedCount;
			// Rows in the Delete buffer are numbered 1 to DeletedCount. The last argument asks for
			// the row's original value, that is, the id as it was loaded.
			for(i=1;i<l_cnt+1;i++)
			{
				bankID = (long)dw_list.GetItemDouble(i, "fundid", Sybase.DataWindow.DataBuffer.Delete,true);
				ls_sql  = " delete ";
				ls_sql += "\t\tfrom fundTable ";
				ls_sql += "\twhere ";
				ls_sql += "\t\tfundid = " + bankID;
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
			}
			
			l_cnt = dw_list.RowCount;
			// Rows are visited from last to first; only rows flagged "I" or "U" produce SQL, and
			// unflagged rows are skipped.
			for(i=l_cnt;i>0;i--)
			{
				//입력
				if(dw_list.GetItemString(i,"row_status")=="I")
				{
					ls_sql  = " insert ";
					ls_sql += "\tinto fundTable ";
					ls_sql += "\t\t(fundName, fundMemo, ftotal ) ";
					ls_sql += "\tvalues ";
					ls_sql += "\t\t(@fundName, @fundMemo, @ftotal) ";
					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					// OleDb binds parameters by position rather than by name, so the Add calls
					// must follow the order of the placeholders in the VALUES list.
					oleDbCommand1.Parameters.Add("@fundName", dw_list.GetItemString(i,"fundName"));
					oleDbCommand1.Parameters.Add("@fundMemo", dw_list.GetItemString(i,"fundMemo"));
					oleDbCommand1.Parameters.Add("@ftotal", dw_list.GetItemDouble(i,"ftotal"));
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();
				}
					//수정
				else if(dw_list.GetItemString(i,"row_status")=="U")
				{
					bankID = (long)dw_list.GetItemDouble(i,"fundid");
					ls_sql  = " update ";
					ls_sql += "\t\tbankTable ";
					ls_sql += "\tset ";
					ls_sql += "\t\tbankMemo = @bankMemo ";
					ls_sql += "\twhere ";
					ls_sql += "\t\tbankID = @bankID ";
					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@bankMemo", dw_list.GetItemString(i,"fundMemo"));
					oleDbCommand1.Parameters.Add("@bankID", dw_list.GetItemDouble(i,"fundID"));
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();
				}
			}
			oleDbConnection1.Close();
			ib_saveChk = false;
			// Reloading rebuilds the list from the database, so newly inserted rows get their
			// stored ids and no row keeps a flag from this session.
			readFundList();
			((uc_main)(Parent)).setStatus();
			MessageBox.Show("저장이 완료되었습니다.","알림",MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Rebuilds the account list: it reads visible rows of accountType 3 or 4 in bankOrder,
		/// replaces each ftotal with the balance from getRemainedMoney up to today, then focuses
		/// row 1 and loads its detail and graph. ib_retrieveChk stays raised until the end, so the
		/// inserts and SetRow below do not trigger the list handlers.
		/// </summary>
		public void readFundList()
		{
			string ls_sql;
			int l_cnt;

			ib_retrieveChk = true;
			ib_resetChk = true;
			dw_list.Reset();
			ib_resetChk = false;

			//조회 SQL
			ls_sql  = " select ";
			ls_sql += "\t\tbankID, bankName, bankMemo, bankMoney ";
			ls_sql += "\tfrom ";
			ls_sql += "\t\tbankTable ";
			ls_sql += " where ";
			ls_sql += "\t\tbankVisible = 1 ";
			ls_sql += "\t\tand (accountType = 3 or accountType = 4)";
			ls_sql += " order by ";
			ls_sql += "\t\tbankOrder asc ";

			if(oleDbConnection1.State == System.Data.ConnectionState.Closed) oleDbConnection1.Open();
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			OleDbDataReader MyReader = oleDbCommand1.ExecuteReader();
			while (MyReader.Read()) 
			{
				// InsertRow(0) appends, so the list keeps the query's bankOrder order.
				l_cnt = dw_list.InsertRow(0);
				dw_list.SetItemDouble(l_cnt, "fundID", MyReader.GetInt32(0));
				dw_list.SetItemString(l_cnt, "fundName", MyReader.GetString(1));
				dw_list.SetItemString(l_cnt, "fundmemo", MyReader.GetString(2));
				dw_list.SetItemDouble(l_cnt, "ftotal", MyReader.GetInt32(3));
			}
			MyReader.Close();
			oleDbCommand1.Dispose();
			l_cnt = dw_list.RowCount;
			string ls_yymm;
			//동년의 달 계산..
			ls_yymm = DateTime.Now.Year.ToString();
			if( DateTime.Now.Month < 10 )
				ls_yymm = ls_yymm  + "0" + DateTime.Now.Month.ToString();
			else
				ls_yymm += DateTime.Now.Month.ToString();

			long ll_remained;
			//가계부 읽기
			for(int i=1; i<(l_cnt+1); i++)
			{
				// The key always names the current month, so getRemainedMoney takes its branch
				// that sums up to today's day.
				ll_remained = getRemainedMoney( Convert.ToInt32(dw_list.GetItemDouble(i, "fundID")), ls_yymm);
				dw_list.SetItemDouble(i, "ftotal", Convert.ToInt64(ll_remained) );
			}
			oleDbConnection1.Close();
			// With an empty list nothing is selected, and the detail and graph keep whatever the
			// reset left.
			if(dw_list.RowCount>0)
			{
				dw_list.SetRow(1);
				dw_list.SelectRow(1, true);
				readDetail();
				dw_graph.Reset();
				readGraph();
				// The graph is shown only when the focused account has trade rows of the selected
				// type.
				if (dw_detail.RowCount > 0)
					dw_graph.Visible = true;
				else
					dw_graph.Visible = false;
			}
			ib_retrieveChk = false;
		}

		/// <summary>
		/// Returns the running balance of account ai_bank from bankDetail up to as_toDate. Rows
		/// with bankType 1 add bankMoney and every other type subtracts it. For example, a type 1
		/// row of 500 and a type 2 row of 200 give 300. The sum is kept in a long, so adding many
		/// Int32 amounts cannot overflow it.
		/// </summary>
		private long getRemainedMoney(int ai_bank, string as_toDate) {
			string ls_tempSql;
			string ls_tempSql2;
			long l_remainedMoney = 0;

			if(oleDbConnection2.State == System.Data.ConnectionState.Closed) oleDbConnection2.Open();
			ls_tempSql2 = DateTime.Now.Year.ToString();
			if( DateTime.Now.Month < 10 )
				ls_tempSql2 = ls_tempSql2  + "0" + DateTime.Now.Month.ToString();
			else
				ls_tempSql2 += DateTime.Now.Month.ToString();

			// A key for the current month gets today's two-digit day appended, giving an
			// eight-character upper bound. Any other month gets "32", which is above every real
			// day, so the whole month is included.
			if(as_toDate == ls_tempSql2)
			{
				if(DateTime.Now.Day < 10 )
					as_toDate = as_toDate + "0"+ DateTime.Now.Day.ToString();
				else
					as_toDate += DateTime.Now.Day.ToString();
			}
			else{
				as_toDate += "32";
			}
			l_remainedMoney = 0;
			ls_tempSql  = " select ";
			ls_tempSql += "\t\tbankMoney, bankType ";
			ls_tempSql += "\tfrom ";
			ls_tempSql += "\t\tbankDetail ";
			ls_tempSql += "\twhere ";
			ls_tempSql += "\t\tbankID = " + ai_bank;
			// The bound is compared as text against bankDate+bankDateDay, so it orders correctly
			// only while that concatenation is eight digits like the bounds.
			ls_tempSql += "\t\tand bankDate+bankDateDay between '00000000' and '" + as_toDate +"'";
			ls_tempSql += "\torder by bankDate+bankDateDay asc";
			oleDbCommand1 = new OleDbCommand(ls_tempSql, oleDbConnection2);
			OleDbDataReader MyReader = oleDbCommand1.ExecuteReader();
			while (MyReader.Read()) 
			{
				if(MyReader.GetInt32(1)==1)
				{
					l_remainedMoney += MyReader.GetInt32(0);
				}else
				{	
					l_remainedMoney -= MyReader.GetInt32(0);
				}
			}
			MyReader.Close();
			oleDbCommand1.Dispose();
			oleDbConnection2.Close();
			return l_remainedMoney;
		}

		/// <summary>
		/// Adds an unsaved trade row for the focused account. It requires at least one list row, a
		/// focused row, and a focused row that has already been saved, because the new trade is
		/// later stored with that row's fundID.
		/// </summary>
		private void labelIncomeAdd_Click(object sender, EventArgs e)
		{
			int ll_ins;
			int feeID;
			// Holds the focused row number, not an account id; it is used only to read that row's
			// row_status.
			feeID = Convert.ToInt32(dw_list.CurrentRow);
			if(dw_list.RowCount == 0)
			{
				MessageBox.Show( "[펀드] 를 우선 등록해주십시오.","알림",MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			//로우 체크
			if(dw_list.CurrentRow<1)
			{
				MessageBox.Show( "수익율을 관리하려는 [펀드] 를 선택해주십시오.","알림",MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			//지금 작성중인 로우
			if(dw_list.GetItemString(feeID,"row_status")=="I")
			{
				MessageBox.Show( "현재 작성중인 [펀드] 정보를 우선 저장해주십시오.","알림",MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			//상세 추가
			ll_ins = dw_detail.InsertRow(0);
			dw_detail.SetItemString(ll_ins,"row_status","I");
			
			if(dw_detail.CurrentRow>0)
			{
				dw_detail.SelectRow(dw_detail.CurrentRow, false);
			}
			dw_detail.SetRow(ll_ins);
			dw_detail.SelectRow(ll_ins, true);
		}

		/// <summary>
		/// Deletes the focused trade. An unsaved "I" row is dropped outright. A stored row is
		/// flagged "D" and moved to the Delete buffer for saveDetail, and only this case marks the
		/// detail as needing a save.
		/// </summary>
		private void labelIncomeDelete_Click(object sender, EventArgs e)
		{
			//로우넘버
			int ll_row;
			ll_row = dw_detail.CurrentRow;

			//상세 로우넘버
			if(ll_row<1)
			{
				MessageBox.Show("삭제할 자료가 없습니다.","알림",MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if(MessageBox.Show("정말로 삭제하시겠습니까 ?","알림",MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.No)
			{
				return;
			}

			if(dw_detail.GetItemString(ll_row,"row_status")=="I")
			{
				dw_detail.DeleteRow(ll_row);
			}else
			{
				//상세 정보
				dw_detail.SetItemString(dw_detail.CurrentRow,"row_status","D");
				dw_detail.RowsMove(dw_detail.CurrentRow, dw_detail.CurrentRow, Sybase.DataWindow.DataBuffer.Primary, dw_detail, 1, Sybase.DataWindow.DataBuffer.Delete);
				
				//상세 선택
				if(dw_detail.RowCount == 1)
				{
					if(dw_detail.GetItemString(1,"row_status") !="D")
						dw_detail.SelectRow(1, true);
				}
				
				ib_detailSaveChk = true;
			}
			// Restores focus and the highlight on whichever row is current after the removal.
			if(dw_detail.CurrentRow>0)
			{
				dw_detail.SetRow(dw_detail.CurrentRow);
				dw_detail.SelectRow(dw_detail.CurrentRow, true);
			}
		}

		private void dw_detail_DoubleClick(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Same flagging rule as the list: edits turn rows other than "I" into "U" and mark the
		/// detail as needing a save.
		/// </summary>
		private void dw_detail_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			if(ib_detailResetChk) return;
			if(dw_detail.GetItemString(e.RowNumber, "row_status")!="I")
				dw_detail.SetItemString(e.RowNumber, "row_status","U");
			ib_detailSaveChk = true;

		}

		/// <summary>
		/// When focus enters the detaildate column, a modal FormCalendar opens. If the user applies
		/// a date, it is written to the current row, the row is flagged "U" unless it is new, and a
		/// save becomes pending. Focus then moves to fundincome, off the date column.
		/// </summary>
		private void dw_detail_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
		{
			if(ib_detailResetChk) return;
			if(ib_retrieveChk) return;
			if(e.ColumnName == "detaildate" )
			{
				Lanrerel.FormCalendar here = new Lanrerel.FormCalendar("C");
				here.ShowDialog();
				
				if(here.getApplyChecked())
				{
					dw_detail.SetItemString(dw_detail.CurrentRow, "detailDate", here.getSelectedDateShortForm());
					ib_detailSaveChk = true;
					if(dw_detail.GetItemString(dw_detail.CurrentRow, "row_status")!="I")
						dw_detail.SetItemString(dw_detail.CurrentRow, "row_status","U");
				}
				dw_detail.Focus();
				dw_detail.SetColumn("fundincome");
			}
		}

		/// <summary>
		/// Moves the highlight with the focus in dw_detail, using the same range check as the list
		/// handler.
		/// </summary>
		private void dw_detail_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if(ib_detailResetChk) return;
			if(dw_detail.RowCount > 0 && e.NewRowNumber >0)
				dw_detail.SelectRow(e.NewRowNumber, true);
			if(e.CurrentRowNumber > 0 && e.CurrentRowNumber < dw_detail.RowCount +1)
			{
				dw_detail.SelectRow(e.CurrentRowNumber, false);
			}
		}

		private void labelIncomeSave_Click(object sender, EventArgs e)
		{
			saveDetail();
		}

		//계좌 저장
		private void saveDetail()
		{
			dw_detail.AcceptText();
			if(!ib_detailSaveChk)
			{
				MessageBox.Show("저장할 자료가 없습니다.","알림",MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			string ls_sql;
			int i,l_cnt;
			long ll_id;

			
			l_cnt = dw_detail.RowCount;
			for(i=1;i<l_cnt+1;i++)
			{
				// The null test runs before the blank test on the same column, and either one
				// stops the save before any SQL.
				if(dw_detail.IsItemNull(i,"detailDate"))
				{
					MessageBox.Show("입력 일자를 설정하지 자료가 있습니다.\r\n\r\n확인후 저장해주십시오.","알림",MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				if(dw_detail.GetItemString(i,"detailDate").Trim()=="")
				{
					MessageBox.Show("입력 일자를 설정하지 자료가 있습니다.\r\n\r\n확인후 저장해주십시오.","알림",MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}
			
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed) oleDbConnection1.Open();
			ll_id = Convert.ToInt32(dw_list.GetItemDouble(dw_list.CurrentRow, "fundid"));

			//삭제
			l_cnt = dw_detail.DeletedCount;
			for(i=1;i<l_cnt+1;i++)
			{
				// ll_id is reused here to hold each deleted trade's fiid, read as its original
				// value from the Delete buffer.
				ll_id = (long)dw_detail.GetItemDouble(i, "fiid", Sybase.DataWindow.DataBuffer.Delete,true);
				ls_sql  = " delete ";
				ls_sql += "\t\tfrom fundIncomeTable ";
				ls_sql += "\twhere ";
				ls_sql += "\t\tfiid = " + ll_id;
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
			}
			// New rows are stored with the type of the tab that is currently shown, which matches
			// the fundType filter readDetail applies. That is why a trade reappears on the tab
			// where it was entered.
			int type;
			if(radioButtonIn.Checked){
				type = 0;
				
			} else {
				type = 1;
			}
			l_cnt = dw_detail.RowCount;
			// Rows are visited from last to first; only "I" and "U" rows produce SQL.
			for(i=l_cnt;i>0;i--)
			{
				//입력
				if(dw_detail.GetItemString(i,"row_status")=="I")
				{
					
					ls_sql  = " insert ";
					ls_sql += "\tinto fundIncomeTable ";
					ls_sql += "\t\t(fundID, detaildate, fundincome, fundmoney, fundamount,fundType ) ";
					ls_sql += "\tvalues ";
					ls_sql += "\t\t(@fundID, @detaildate, @fundincome, @fundmoney, @fundamount,@fundType ) ";
					// OleDb binds by position, so the six Add calls below fill the six
					// placeholders in order. The account id comes from the focused list row, not
					// from the trade row.
					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@fundID", dw_list.GetItemDouble(dw_list.CurrentRow,"fundID"));
					oleDbCommand1.Parameters.Add("@detaildate", dw_detail.GetItemString(i,"detaildate"));
					oleDbCommand1.Parameters.Add("@fundincome", dw_detail.GetItemDouble(i,"fundincome"));
					oleDbCommand1.Parameters.Add("@fundmoney", dw_detail.GetItemDouble(i,"fundmoney"));
					oleDbCommand1.Parameters.Add("@fundamount", dw_detail.GetItemDouble(i,"fundamount"));
					oleDbCommand1.Parameters.Add("@fundmoney", type);
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();
				}
					//수정
				else if(dw_detail.GetItemString(i,"row_status")=="U")
				{
					// Updates leave fundType unchanged, so an existing trade stays on its tab.
					ll_id = (long)dw_detail.GetItemDouble(i,"fiid");
					ls_sql  = " update ";
					ls_sql += "\t\tfundIncomeTable ";
					ls_sql += " set ";
					ls_sql += "\t\tdetaildate = @detaildate, ";
					ls_sql += "\t\tfundmoney = @fundmoney, ";
					ls_sql += "\t\tfundamount = @fundamount, ";
					ls_sql += "\t\tfundincome = @fundincome ";
					ls_sql += "\twhere ";
					ls_sql += "\t\tfiid = @fiid ";
					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@detaildate", dw_detail.GetItemString(i,"detaildate"));
					oleDbCommand1.Parameters.Add("@fundmoney", dw_detail.GetItemDouble(i,"fundmoney"));
					oleDbCommand1.Parameters.Add("@fundamount", dw_detail.GetItemDouble(i,"fundamount"));
					oleDbCommand1.Parameters.Add("@fundincome", dw_detail.GetItemDouble(i,"fundincome"));
					oleDbCommand1.Parameters.Add("@fiid", ll_id);
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();
				}
			}
			oleDbConnection1.Close();
			ib_detailSaveChk = false;

			//리스트 갱신
			int currentRow = dw_list.CurrentRow;
			readFundList();
			dw_list.SelectRow(1, false);
			dw_list.SetRow(currentRow);
			dw_list.SelectRow(currentRow, true);
			readDetail();
			if (dw_detail.RowCount >0)
				dw_detail.SetColumn("fundincome");

			((uc_main)(Parent)).setStatus();
			MessageBox.Show("저장이 완료되었습니다.","알림",MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		/// <summary>
		/// Maps English day names to 0 for Sunday through 6 for Saturday. For example, "Monday"
		/// gives 1. Any other text, including other casing or languages, gives -1.
		/// </summary>
		private int getWeek(string as_str)
		{
			switch(as_str)
			{
				case "Sunday":
					return 0;
				case "Monday":
					return 1;
				case "Tuesday":
					return 2;
				case "Wednesday":
					return 3;
				case "Thursday":
					return 4;
				case "Friday":
					return 5;
				case "Saturday":
					return 6;
			}
			return -1;
		}

		/// <summary>
		/// Reloads dw_detail for the focused account and the selected trade type, sorted by date.
		/// It warns and clears the graph when the list is empty, and it leaves the grid empty for
		/// an unsaved row. Every exit lowers ib_detailResetChk. The last step clears dw_graph, so
		/// callers that want a graph must call readGraph afterwards.
		/// </summary>
		private void readDetail()
		{
			string ls_sql;
			int ll_cnt;
			int fundID;

			ib_detailResetChk = true;
			dw_detail.Reset();

			if(dw_list.RowCount==0)
			{
				MessageBox.Show("등록된 펀드, 주식 등 투자 자산이 없습니다.","Lanrerel",MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.ib_detailResetChk = false;
				dw_graph.Reset();
				return;
			}
			
			//지금 작성중인 로우
			if(dw_list.GetItemString(dw_list.CurrentRow,"row_status")=="I")
			{
				ib_detailResetChk = false;
				return;
			}

			if(oleDbConnection1.State == System.Data.ConnectionState.Closed) oleDbConnection1.Open();
			fundID = Convert.ToInt32(dw_list.GetItemDouble(dw_list.CurrentRow,"fundid"));
			ls_sql  = " select ";
			ls_sql += "\t\tfiid, detaildate, fundincome, fundMoney, fundAmount ";
			ls_sql += "\tfrom ";
			ls_sql += "\t\tfundIncomeTable ";
			ls_sql += "\twhere ";
			ls_sql += "\t\tfundid = " + fundID;
			if (radioButtonIn.Checked) {
				ls_sql += "\t\tand fundType = 0 ";
			} else {
				ls_sql += "\t\tand fundType = 1 ";
			}
			oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
			try
			{
				OleDbDataReader MyReader = oleDbCommand1.ExecuteReader();
				// Redraw is turned off while the rows are appended. It is turned on again both
				// inside and after the try, so an exception during the read cannot leave the grid
				// frozen.
				dw_detail.SetRedrawOff();
				while (MyReader.Read()) 
				{
					ll_cnt = dw_detail.InsertRow(0);
					dw_detail.SetItemDouble(ll_cnt, "fiid", MyReader.GetInt32(0));
					dw_detail.SetItemDouble(ll_cnt, "fundid", fundID);
					dw_detail.SetItemString(ll_cnt, "detaildate", MyReader.GetString(1));
					dw_detail.SetItemDouble(ll_cnt, "fundincome", MyReader.GetDouble(2));
					dw_detail.SetItemDouble(ll_cnt, "fundMoney", MyReader.GetInt32(3));
					dw_detail.SetItemDouble(ll_cnt, "fundAmount", MyReader.GetInt32(4));
				}
				dw_detail.SetRedrawOn();
				MyReader.Close();
			}
			catch(Exception er)
			{
				// On failure, the SQL text is shown as the message and the error as the caption.
				MessageBox.Show(ls_sql,er.Message);
			}
			dw_detail.SetRedrawOn();
			dw_detail.Refresh();
			dw_detail.Invalidate();
			if(dw_detail.RowCount>0)
			{
				// Dates are eight-character text, so an ascending text sort is also date order.
				dw_detail.SetSort("detaildate a");
				dw_detail.Sort();
			}
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			ib_detailResetChk = false;
			dw_graph.Reset();
		}

		/// <summary>
		/// The order matters: makeDW must create the data1..dataN columns and the graphN, ellipseN,
		/// lineN and stepLineN objects before readGraphData and makeGraph address them by name.
		/// </summary>
		private void readGraph() {
			try
				{
					dw_graph.Reset();
			}catch(Exception er1) {
				MessageBox.Show("1");
			}
			makeDW();
			readGraphData();
			makeGraph();
		}

		/// <summary>
		/// Plots the selected column of dw_detail. It finds the largest value, rounds it up to a
		/// round scale maximum, labels nine scale steps, and then sets each bar's top and height,
		/// each marker's position and the ends of each connecting line. When no value is above
		/// zero, it returns before touching the labels or the shapes.
		/// </summary>
		private void makeGraph() {
			long nMaxValue = 0;
			long nTemp = 0;
			long nValue = 0;
			int digit, nth;
			int nRate = 0;
			int posY, posEndY;

			// calculate max value
			nMaxValue = 0;
			for(int i=1;i<dw_detail.RowCount+1;i++) {
				if (radioButtonGraphMoney.Checked) {
					nValue = Convert.ToInt32(dw_detail.GetItemDouble(i, "fundmoney"));
				} else if (radioButtonGraphAmount.Checked) {
					nValue = Convert.ToInt32(dw_detail.GetItemDouble(i, "fundamount"));
				} else if (radioButtonGraphRate.Checked) {
					nValue = Convert.ToInt32(dw_detail.GetItemDouble(i, "fundincome"));
				}
				if (nValue > nMaxValue) {
					nMaxValue = nValue; 
				}
			}
			if (nMaxValue == 0) 
				return;

			// make the left step line
			digit = nMaxValue.ToString().Length;
			nth = Convert.ToInt32(nMaxValue.ToString().Substring(0,1));
			if (nth == 9) {
				nMaxValue = Convert.ToInt64(Math.Pow(10, digit));
			} else {
				nth += 1;
				digit -= 1;
				nMaxValue = Convert.ToInt64(Math.Pow(10, digit)) * nth;
			}


			// Labels 1 to 5 show 100, 80, 60, 40 and 20 percent of the scale. Label 6 is blank at
			// the zero line. Labels 7 to 9 show -20, -40 and -60 percent. With a scale of 5000
			// they read 5,000 / 4,000 / 3,000 / 2,000 / 1,000 / blank / -1,000 / -2,000 / -3,000.
			nTemp = nMaxValue;
			for(int i=1;i<10;i++) {
				if (i < 6) {
					nth = 2*(i-1);
					if (nth > 0)
						nTemp = Convert.ToInt32(  Convert.ToDouble(nMaxValue) * (10-nth) * 0.1);
				}else {
					nth = 2*(i-2*(i-6)-1);
					if (nth > 0)
						nTemp = -Convert.ToInt32(  Convert.ToDouble(nMaxValue) * (10-nth) * 0.1);
				}
				

				// Dropping the last three characters removes the separator and two decimals of the
				// "n" format. For example, 5000 becomes "5,000.00" and then "5,000". This relies
				// on the culture using two decimal digits.
				string ls_temp = nTemp.ToString("n");
				int i_temp = ls_temp.Length - 3;

				if (i != 6) {
					dw_graph.Modify("stepLine"+i.ToString()+".text = '"+ls_temp.Substring(0,i_temp)+"'");
				} else {
					dw_graph.Modify("stepLine"+i.ToString()+".text = ''");
				}

			}
			// draw a graph
			for(int i=1;i<dw_detail.RowCount+1;i++) {
				if (radioButtonGraphMoney.Checked) {
					nValue = Convert.ToInt32(dw_detail.GetItemDouble(i, "fundmoney"));
				} else if (radioButtonGraphAmount.Checked) {
					nValue = Convert.ToInt32(dw_detail.GetItemDouble(i, "fundamount"));
				} else if (radioButtonGraphRate.Checked) {
					nValue = Convert.ToInt32(dw_detail.GetItemDouble(i, "fundincome"));
				}
				// nRate is the value as a whole percentage of the scale, and the bars stand on y =
				// 120, the baseline line makeDW draws. For example, 2185 out of 5000 gives 43.7,
				// which rounds to 44, so the bar gets y = 76 and height 44.
				nRate = Convert.ToInt32(Convert.ToDouble(nValue) / Convert.ToDouble(nMaxValue) * 100);
				posY = 120 - nRate;
				posEndY = posY + 28;
				dw_graph.Modify("graph"+i.ToString()+".y = '"+posY.ToString()+"'");
				dw_graph.Modify("graph"+i.ToString()+".height = '"+nRate.ToString()+"'");
				// The ±15 steps cancel out. Only the -2 offset applies to the 5-unit ellipse,
				// which places it centred on the bar top; posY then returns to the bar top, where
				// the connecting line starts.
				posY -= 15;
				posEndY -= 15;

				posY += 15;
				posY -= 2;
				posEndY-=2;
				dw_graph.Modify("ellipse"+i.ToString()+".y = '"+posY.ToString()+"'");
				posY += 2;
				posEndY+=2;

				// draw a line
				if (i < dw_detail.RowCount) {
					try {
						dw_graph.Modify("line"+i.ToString()+".y1 = '"+posY.ToString()+"'");
						// i is advanced only to read the next row's value and is stepped back
						// below. The outer loop depends on i returning to the same value, or rows
						// would be skipped.
						i++;
						if (radioButtonGraphMoney.Checked) {
							nValue = Convert.ToInt32(dw_detail.GetItemDouble(i, "fundmoney"));
						} else if (radioButtonGraphAmount.Checked) {
							nValue = Convert.ToInt32(dw_detail.GetItemDouble(i, "fundamount"));
						} else if (radioButtonGraphRate.Checked) {
							nValue = Convert.ToInt32(dw_detail.GetItemDouble(i, "fundincome"));
						}
						nRate = Convert.ToInt32(Convert.ToDouble(nValue) / Convert.ToDouble(nMaxValue) * 100);
						posY = 120 - nRate;
						i--;
						dw_graph.Modify("line"+i.ToString()+".y2 = '"+posY.ToString()+"'");
					}catch(Exception er) {
						MessageBox.Show(er.Message, i.ToString());
					}
				}
			}
			
			dw_graph.Refresh();
			dw_graph.Invalidate(true);
		}

		/// <summary>
		/// Puts the graphed values into one row of dw_graph, with detail row K's value in column
		/// dataK. makeDW must already have created one dataK column for each detail row.
		/// </summary>
		private void readGraphData() {
			dw_graph.Reset();
			dw_graph.InsertRow(1);
			for(int i=1;i<dw_detail.RowCount+1;i++) {
				if (radioButtonGraphMoney.Checked) {
					this.dw_graph.SetItemDouble(1, "data"+i.ToString(),  dw_detail.GetItemDouble(i, "fundmoney"));
				} else if (radioButtonGraphAmount.Checked) {
					this.dw_graph.SetItemDouble(1, "data"+i.ToString(),  dw_detail.GetItemDouble(i, "fundamount"));
				} else if (radioButtonGraphRate.Checked) {
					this.dw_graph.SetItemDouble(1, "data"+i.ToString(),  dw_detail.GetItemDouble(i, "fundincome"));
				}
			}
		}
		/// <summary>
		/// Writes DataWindow source syntax as a string and replaces dw_graph's object with it
		/// through Create. The fixed columns nodename, budget and treeid come first, then one dataN
		/// column per detail row. Each row also adds a date header, a column, a graphN bar with
		/// zero height, an ellipseN marker and, except for the last row, a lineN. Each row's
		/// objects sit 83 units to the right of the previous row's.
		/// </summary>
		private void makeDW() {
			string ls_dw = "";
			string ls_date = "";
			int i, ll_spareLeft;
			
			ls_dw = ls_dw + "release 10; " +
				
				"datawindow(units=1 timer_interval=0 color=1073741824 processing=0 HTMLDW=no print.printername='' " +
				"print.documentname='' print.orientation = 0 print.margin.left = 24 print.margin.right = 24 print.margin.top = 24 " +
				"print.margin.bottom = 24 print.paper.source = 0 print.paper.size = 0 print.canusedefaultprinter=yes " +
				"print.prompt=no print.buttons=no print.preview.buttons=no print.cliptext=no print.overrideprintjob=no " +
				"print.collate=yes hidegrayline=no ) " +
				"header(height=224 color='536870912' ) " +
				"summary(height=21 color='536870912' ) " +
				"footer(height=0 color='536870912' ) " +
				"detail(height=21 color='536870912' ) " +
				
				"table(column=(type=char(20) updatewhereclause=yes name=nodename dbname='항목 이름' ) " +
				" column=(type=number updatewhereclause=yes name=budget dbname='수익율' ) " +
				" column=(type=number updatewhereclause=yes name=treeid dbname=' ' ) ";
			int ll_start, ll_leftStep;
			int ll_posEgdY, ll_posEgd;
			int ll_tabseq;
			ll_start = 227;
			i = 1;
			ll_tabseq = 3;
			ll_spareLeft = 257;

			ll_leftStep = 264;
			ll_posEgdY = 264;

			// i counts the dataN columns, so after this loop it equals RowCount + 1.
			for(int j=1;j<dw_detail.RowCount+1;j++) {
				ls_date = dw_detail.GetItemString(1, "detaildate");
				
				ls_dw = ls_dw + " column=(type=number updatewhereclause=yes name=data" + i.ToString() +" dbname=' "+ls_date+"' ) ";
				i++;
			}
			ls_dw = ls_dw + " ) ";
			ls_dw = ls_dw + "text(band=header alignment='2' text='~r  ' border='6' color='16777215' x='144' y='198' height='31' width='79' html.valueishtml='0'  name=budget_t visible='1'  font.face='돋움체' font.height='-9' font.weight='400'  font.family='1' font.pitch='1' font.charset='129' background.mode='2' background.color='134217731'  height.autosize=yes) ";
			ls_dw = ls_dw + "text(band=header alignment='2' text='~r  ' border='6' color='16777215' x='0' y='198' height='31' width='140' html.valueishtml='0'  name=nodename_t visible='1'  font.face='돋움체' font.height='-9' font.weight='400'  font.family='1' font.pitch='1' font.charset='129' background.mode='2' background.color='134217731'  height.autosize=yes) ";
			ls_dw = ls_dw + "text(band=header alignment='2' text=' ' border='0' color='16777215' x='144' y='130' height='20' width='79' html.valueishtml='0'  name=budget2_t visible='1'  font.face='돋움체' font.height='-9' font.weight='400'  font.family='1' font.pitch='1' font.charset='129' background.mode='0' background.color='23700981'  height.autosize=yes) ";
			ls_dw = ls_dw + "text(band=header alignment='2' text=' ' border='0' color='16777215' x='0' y='130' height='20' width='140' html.valueishtml='0'  name=nodename2_t visible='1'  font.face='돋움체' font.height='-9' font.weight='400'  font.family='1' font.pitch='1' font.charset='129' background.mode='0' background.color='23700981'  height.autosize=yes) ";
			ls_dw = ls_dw + "text(band=summary alignment='2' text='' border='6' color='16777215' x='0' y='0' height='20' width='140' html.valueishtml='0'  name=t_5 visible='1'  font.face='돋움체' font.height='-9' font.weight='400'  font.family='1' font.pitch='1' font.charset='129' background.mode='2' background.color='23700981' ) ";
			ls_dw = ls_dw + "text(band=summary alignment='2' text=' ' border='0' color='16777215' x='4' y='4' height='14' width='132' html.valueishtml='0'  name=t_7 visible='1'  font.face='돋움체' font.height='-9' font.weight='400'  font.family='1' font.pitch='1' font.charset='129' background.mode='2' background.color='23700981' ) ";
			ls_dw = ls_dw + "compute(band=summary alignment='1' expression='sum( budget  for all)'border='0' color='33554432' x='142' y='4' height='16' width='80' format='#,###' html.valueishtml='0'  name=sum_1 visible='1'  font.face='돋움체' font.height='-9' font.weight='400'  font.family='1' font.pitch='1' font.charset='129' background.mode='1' background.color='536870912' ) ";
			ls_dw = ls_dw + "text(band=header alignment='1' text='' border='0' color='33554432' x='124' y='14' height='11' width='84' html.valueishtml='0'  name=stepLine1 visible='1'  font.face='돋움체' font.height='-9' font.weight='400'  font.family='1' font.pitch='1' font.charset='129' background.mode='2' background.color='16777215' ) ";
			ls_dw = ls_dw + "text(band=header alignment='1' text='' border='0' color='33554432' x='124' y='34' height='11' width='84' html.valueishtml='0'  name=stepLine2 visible='1'  font.face='돋움체' font.height='-9' font.weight='400'  font.family='1' font.pitch='1' font.charset='129' background.mode='2' background.color='16777215' ) ";
			ls_dw = ls_dw + "text(band=header alignment='1' text='' border='0' color='33554432' x='124' y='55' height='11' width='84' html.valueishtml='0'  name=stepLine3 visible='1'  font.face='돋움체' font.height='-9' font.weight='400'  font.family='1' font.pitch='1' font.charset='129' background.mode='2' background.color='16777215' ) ";
			ls_dw = ls_dw + "text(band=header alignment='1' text='' border='0' color='33554432' x='124' y='76' height='11' width='84' html.valueishtml='0'  name=stepLine4 visible='1'  font.face='돋움체' font.height='-9' font.weight='400'  font.family='1' font.pitch='1' font.charset='129' background.mode='2' background.color='16777215' ) ";
			ls_dw = ls_dw + "text(band=header alignment='1' text='' border='0' color='33554432' x='124' y='95' height='11' width='84' html.valueishtml='0'  name=stepLine5 visible='1'  font.face='돋움체' font.height='-9' font.weight='400'  font.family='1' font.pitch='1' font.charset='129' background.mode='2' background.color='16777215' ) ";
			ls_dw = ls_dw + "text(band=header alignment='1' text='' border='0' color='33554432' x='124' y='115' height='11' width='84' html.valueishtml='0'  name=stepLine6 visible='1'  font.face='돋움체' font.height='-9' font.weight='400'  font.family='1' font.pitch='1' font.charset='129' background.mode='2' background.color='16777215' ) ";
			ls_dw = ls_dw + "text(band=header alignment='1' text='' border='0' color='33554432' x='124' y='135' height='11' width='84' html.valueishtml='0'  name=stepLine7 visible='1'  font.face='돋움체' font.height='-9' font.weight='400'  font.family='1' font.pitch='1' font.charset='129' background.mode='2' background.color='16777215' ) ";
			ls_dw = ls_dw + "text(band=header alignment='1' text='' border='0' color='33554432' x='124' y='155' height='11' width='84' html.valueishtml='0'  name=stepLine8 visible='1'  font.face='돋움체' font.height='-9' font.weight='400'  font.family='1' font.pitch='1' font.charset='129' background.mode='2' background.color='16777215' ) ";
			ls_dw = ls_dw + "text(band=header alignment='1' text='' border='0' color='33554432' x='124' y='175' height='11' width='84' html.valueishtml='0'  name=stepLine9 visible='1'  font.face='돋움체' font.height='-9' font.weight='400'  font.family='1' font.pitch='1' font.charset='129' background.mode='2' background.color='16777215' ) ";

			// i becomes the right end of the dashed grid lines: 217 plus 83 per row. For example,
			// with 3 rows, 217 + 3·83 = 466.
			i = 217 + (i - 1) * 83;
			// The dashed lines run from y = 20 to 180 in steps of 20 beside the stepLine labels,
			// and step6 at y = 120 lies on the zero baseline makeGraph uses.
			ls_dw = ls_dw + "line(band=header x1='217' y1='40' x2='" + i.ToString() + "' y2='40'  name=step2 visible='1' pen.style='2' pen.width='1' pen.color='12632256'  background.mode='2' background.color='16777215' ) ";
			ls_dw = ls_dw + "line(band=header x1='217' y1='20' x2='" + i.ToString() + "' y2='20'  name=step1 visible='1' pen.style='2' pen.width='1' pen.color='12632256'  background.mode='2' background.color='16777215' ) ";
			ls_dw = ls_dw + "line(band=header x1='217' y1='80' x2='" + i.ToString() + "' y2='80'  name=step4 visible='1' pen.style='2' pen.width='1' pen.color='12632256'  background.mode='2' background.color='16777215' ) ";
			ls_dw = ls_dw + "line(band=header x1='217' y1='100' x2='" + i.ToString() + "' y2='100'  name=step5 visible='1' pen.style='2' pen.width='1' pen.color='12632256'  background.mode='2' background.color='16777215' ) ";
			ls_dw = ls_dw + "line(band=header x1='217' y1='60' x2='" + i.ToString() + "' y2='60'  name=step3 visible='1' pen.style='2' pen.width='1' pen.color='12632256'  background.mode='2' background.color='16777215' ) ";
			ls_dw = ls_dw + "line(band=header x1='217' y1='120' x2='" + i.ToString() + "' y2='120'  name=step6 visible='1' pen.style='2' pen.width='1' pen.color='12632256'  background.mode='2' background.color='16777215' ) ";
			ls_dw = ls_dw + "line(band=header x1='217' y1='140' x2='" + i.ToString() + "' y2='140'  name=step7 visible='1' pen.style='2' pen.width='1' pen.color='12632256'  background.mode='2' background.color='16777215' ) ";
			ls_dw = ls_dw + "line(band=header x1='217' y1='160' x2='" + i.ToString() + "' y2='160'  name=step8 visible='1' pen.style='2' pen.width='1' pen.color='12632256'  background.mode='2' background.color='16777215' ) ";
			ls_dw = ls_dw + "line(band=header x1='217' y1='180' x2='" + i.ToString() + "' y2='180'  name=step9 visible='1' pen.style='2' pen.width='1' pen.color='12632256'  background.mode='2' background.color='16777215' ) ";
			


			// The frame and the row background extend 8 units past the grid lines.
			i += 8;
			ls_dw = ls_dw + "line(band=header x1='0' y1='0' x2='" + i.ToString() + "' y2='0'  name=l_2201 visible='1' pen.style='0' pen.width='1' pen.color='8421504'  background.mode='2' background.color='255' ) ";
			ls_dw = ls_dw + "line(band=header x1='0' y1='120' x2='" + i.ToString() + "' y2='120'  name=l_2 visible='1' pen.style='0' pen.width='1' pen.color='8421504'  background.mode='2' background.color='255' ) ";
			ls_dw = ls_dw + "text(band=detail alignment='0' text='' border='0' color='33554432' x='0' y='0' height='34' width='" + i.ToString() + "' html.valueishtml='0'  name=t_rowbg1 visible='1'  font.face='돋움체' font.height='-9' font.weight='400'  font.family='1' font.pitch='1' font.charset='129' background.mode='0' background.color='12632256~tif (mod( getrow(), 2 ) = 0, rgb(222,222,220), rgb(255,255,255))' ) ";
			ls_dw = ls_dw + "line(band=summary x1='0' y1='20' x2='225' y2='20'  name=l_222 visible='1' pen.style='0' pen.width='1' pen.color='8421504'  background.mode='2' background.color='255' ) ";
			// The +1 applies only to the summary border below and is undone at once.
			i++;
			ls_dw = ls_dw + "line(band=summary x1='225' y1='0' x2='" + i.ToString() + "' y2='0'  name=l_2222 visible='1' pen.style='0' pen.width='1' pen.color='8421504'  background.mode='2' background.color='255' ) ";
			i--;
			ls_dw = ls_dw + "line(band=header x1='224' y1='0' x2='224' y2='198'  name=l_3 visible='1' pen.style='0' pen.width='1' pen.color='8421504'  background.mode='2' background.color='255' ) ";
			ls_dw = ls_dw + "line(band=header x1='0' y1='0' x2='0' y2='149'  name=l_32 visible='1' pen.style='0' pen.width='1' pen.color='8421504'  background.mode='2' background.color='255' ) ";
			ls_dw = ls_dw + "line(band=header x1='" + i.ToString() + "' y1='0' x2='" + i.ToString() + "' y2='120'  name=l_322 visible='1' pen.style='0' pen.width='1' pen.color='8421504'  background.mode='2' background.color='255' ) ";
			ls_dw = ls_dw + "line(band=detail x1='0' y1='0' x2='0' y2='64'  name=l_2322 visible='1' pen.style='0' pen.width='1' pen.color='8421504'  background.mode='2' background.color='255' ) ";
			ls_dw = ls_dw + "line(band=detail x1='224' y1='0' x2='224' y2='64'  name=l_23 visible='1' pen.style='0' pen.width='1' pen.color='8421504'  background.mode='2' background.color='255' ) ";
			ls_dw = ls_dw + "line(band=summary x1='224' y1='0' x2='224' y2='21'  name=l_24 visible='1' pen.style='0' pen.width='1' pen.color='8421504'  background.mode='2' background.color='255' ) ";
			ls_dw = ls_dw + "column(band=detail id=1 alignment='0' tabsequence=1 border='0' color='33554432' x='4' y='2' height='17' width='140' format='[general]' html.valueishtml='0' protect='0~t1'  name=nodename visible='1' edit.limit=0 edit.case=any edit.autoselect=yes edit.autohscroll=yes  font.face='돋움체' font.height='-9' font.weight='400'  font.family='2' font.pitch='2' font.charset='129' background.mode='1' background.color='536870912' ) ";
			ls_dw = ls_dw + "column(band=detail id=2 alignment='1' tabsequence=2 border='0' color='33554432' x='142' y='2' height='17' width='80' format='#,###' html.valueishtml='0' protect='0~t1'  name=budget visible='1' edit.limit=0 edit.case=any edit.autoselect=yes edit.autohscroll=yes  font.face='돋움체' font.height='-9' font.weight='400'  font.family='2' font.pitch='2' font.charset='129' background.mode='1' background.color='536870912' ) ";

			// Per-row x positions start at 227 for the date header and column. The bar starts at
			// 257, and the marker and line start at 264. Row 2 therefore sits at 310, 340 and 347.
			i = ll_start;
			int ctemp = 1;

			for(int k1=1;k1<dw_detail.RowCount+1;k1++) {
				ls_date = dw_detail.GetItemString(k1, "detaildate");
				// A missing date is replaced by eight spaces, so the Substring calls below cannot
				// run past the end of the string.
				if (ls_date == null || ls_date == "") ls_date = new string(' ', 8);
				// Column ids 1 to 3 belong to nodename, budget and treeid, so the first dataN
				// column gets id 4, which matches its position in the table declaration.
				ll_tabseq++;
				ls_dw = ls_dw + "text(band=header alignment='2' text='~r" +ls_date.Substring(0,4) + "/" + ls_date.Substring(4,2) +"/" + ls_date.Substring(6,2) + "' border='6' color='16777215' x='" +i.ToString() + "' y='198' height='14' width='79' html.valueishtml='0'  name=data"+ctemp+"_t visible='1'  font.face='돋움체' font.height='-9' font.weight='400'  font.family='1' font.pitch='1' font.charset='129' background.mode='2' background.color='134217731'  height.autosize=yes) ";
				ls_dw = ls_dw + "column(band=detail id=" +ll_tabseq+" alignment='2' tabsequence="+ll_tabseq+" border='0' color='33554432' x='"+i.ToString()+"' y='2' height='17' width='76' format='###.###' html.valueishtml='0' protect='0~t1'  name=data" +ctemp+" visible='1' edit.limit=0 edit.case=any edit.autoselect=yes edit.autohscroll=yes  font.face='돋움체' font.height='-9' font.weight='400'  font.family='2' font.pitch='2' font.charset='129' background.mode='0' background.color='16777215' ) ";
				//graph
				ls_dw = ls_dw + "text(band=header alignment='0' text='' border='0' color='33554432' x='" + ll_spareLeft.ToString() + "' y='44' height='0' width='21' html.valueishtml='0'  name=graph" + ctemp + " visible='1'  font.face='돋움체' font.height='-9' font.weight='400'  font.family='1' font.pitch='1' font.charset='129' background.mode='2' background.color='18251507' ) ";
				ls_dw = ls_dw + "ellipse(band=header x='" + ll_leftStep.ToString() + "' y='118' height='5' width='5'  name=ellipse" + ctemp + " visible='1' brush.hatch='6' brush.color='15793151' pen.style='0' pen.width='1' pen.color='255'  background.mode='2' background.color='15793151' ) ";

				// The +81 and -81 cancel, so i moves 83 units per row, the same step as the bar,
				// marker and line positions.
				i += 81;
				ll_posEgd = ll_posEgdY + 83;
				// The line is emitted only when another row follows, matching makeGraph's check,
				// so every lineN that makeGraph modifies exists.
				if (ctemp < dw_detail.RowCount) {
					ls_dw = ls_dw + "line(band=header x1='" + ll_posEgdY.ToString() + "' y1='20' x2='" + ll_posEgd.ToString() + "' y2='20'  name=line" + ctemp + " visible='1' pen.style='0' pen.width='1' pen.color='8421504'  background.mode='2' background.color='255' ) ";
				}

				i -= 81;
				i += 83;
				ll_spareLeft += 83;
				ll_leftStep += 83;
				ll_posEgdY += 83;
				ctemp += 1;
			}
			ls_dw = ls_dw + "htmltable(border='1' ) " +
				"htmlgen(clientevents='1' clientvalidation='1' clientcomputedfields='1' clientformatting='0' clientscriptable='0' generatejavascript='1' encodeselflinkargs='1' netscapelayers='0' ) " +
				"xhtmlgen() " +
				"cssgen(sessionspecific='0' ) " +
				"xmlgen() " +
				"xsltgen() " +
				"jsgen() " +
				"export.xml(headgroups='1' includewhitespace='0' metadatatype=0 savemetadata=0 ) " +
				"import.xml() " +
				"export.pdf(method=0 distill.custompostscript='0' xslfop.print='0' ) " +
				"export.xhtml() ";
			try
			{
				// A syntax error from Create is shown as a message instead of being thrown.
				dw_graph.Create(ls_dw);
			}
			catch(Exception er1) {
				MessageBox.Show(er1.Message);
			}
			dw_graph.Refresh();
		}

		private void uc_fund_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// When the user moves to a saved account, its trades and graph are reloaded. During
		/// retrieval or reset, with an empty list, or on an unsaved row, it does nothing.
		/// </summary>
		private void dw_list_RowFocusChanged(object sender, Sybase.DataWindow.RowFocusChangedEventArgs e)
		{
			if(ib_retrieveChk) return;
			if(ib_resetChk) return;
			if(dw_list.RowCount == 0) return;
			if(dw_list.GetItemString(dw_list.CurrentRow,"row_status")!="I")
			{
				readDetail();
				readGraph();
				if (dw_detail.RowCount >0)
					dw_graph.Visible = true;
				else
					dw_graph.Visible = false;
			}
		}

		private void panel2_Paint(object sender, PaintEventArgs e) {

		}

		/// <summary>
		/// Only this radio has a handler, but radioButtonIn shares panel2 with it, so checking
		/// either one toggles radioButtonOut.Checked and fires this handler. The sell labels are
		/// used when it is checked and the buy labels otherwise, and then the grid and graph reload
		/// with the matching fundType filter.
		/// </summary>
		private void radioButtonOut_CheckedChanged(object sender, EventArgs e) {
			if (radioButtonOut.Checked) {
				// 매도
				radioButtonGraphMoney.Text = "매도가";
				radioButtonGraphAmount.Text = "매도수량";
				dw_detail.Modify("t_date.text = '매도일자'");
				dw_detail.Modify("t_money.text = '매도가'");
				dw_detail.Modify("t_amount.text = '매도수량'");
			} else {
				// 매수
				radioButtonGraphMoney.Text = "매수가";
				radioButtonGraphAmount.Text = "매수수량";
				dw_detail.Modify("t_date.text = '매수일자'");
				dw_detail.Modify("t_money.text = '매수가'");
				dw_detail.Modify("t_amount.text = '매수수량'");
			}
			this.readDetail();
			this.readGraph();
		}

		/// <summary>
		/// CheckedChanged fires both on the radio being checked and on the one being unchecked. The
		/// Checked guard makes one switch redraw the graph only once.
		/// </summary>
		private void radioButtonGraphMoney_CheckedChanged(object sender, EventArgs e) {
			if (radioButtonGraphMoney.Checked)
				readGraph();
		}

		private void radioButtonGraphAmount_CheckedChanged(object sender, EventArgs e) {
			if (radioButtonGraphAmount.Checked)
				readGraph();
		}

		private void radioButtonGraphRate_CheckedChanged(object sender, EventArgs e) {
			if (radioButtonGraphRate.Checked)
				readGraph();
		}
	}
}
