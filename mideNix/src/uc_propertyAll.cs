/*
 * A Windows Forms user control that summarises holdings and debts read from two Access (Jet)
 * database files next to the executable. The constructor points the connections and the Sybase
 * DataWindow controls at files under the startup folder, so the designer paths are replaced.
 * readData is the single entry point that fills everything. For each asset group it queries a
 * table, lists the rows, totals them into a label and a row of the total chart, then builds the
 * loan list and the owned-versus-debt percentage chart. getRemainedMoney supplies account balances
 * by summing dated transactions over its own connection.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Drawing;

namespace mideNix
{
	public class uc_propertyAll : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.PictureBox pictureBoxBg;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Chart with one row per asset group (rows 1 to 4), rebuilt by readData after Reset.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_totalGraph;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label labelBank;
		/// <summary>
		/// The four asset lists share the dw_property_detail layout with bankID, dataname,
		/// datavalue and totalproperty columns.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_listBank;
		private Sybase.DataWindow.DataWindowControl dw_listFund;
		private Sybase.DataWindow.DataWindowControl dw_listInsure;
		private Sybase.DataWindow.DataWindowControl dw_listSpot;
		/// <summary>
		/// Debt list built from two sources: bank accounts of type 2 and rows of loanList from the
		/// loan database.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_listLoan;
		/// <summary>
		/// Two-row chart whose values are percentages of assets plus debt.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_loanGraph;
		private System.Windows.Forms.Label labelFund;
		private System.Windows.Forms.Label labelSpot;
		private System.Windows.Forms.Label labelInsure;
		private System.Windows.Forms.Label labelLoan;
		private System.Windows.Forms.Label labelTotal;
		/// <summary>
		/// oleDbConnection1 and oleDbConnection2 open the same data file, and oleDbConnection3
		/// opens the separate loan file; readData uses 1 and 3, getRemainedMoney uses 2.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		/// <summary>
		/// The command fields are reassigned with a new OleDbCommand for each query and disposed
		/// after use, so they hold no state between calls.
		/// </summary>
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Data.OleDb.OleDbCommand oleDbCommand2;
		private System.Data.OleDb.OleDbConnection oleDbConnection3;
		/// <summary>
		/// components stays null unless the designer adds container-owned components; Dispose
		/// checks for that.
		/// </summary>
		private System.Data.OleDb.OleDbCommand oleDbCommand3;		private System.ComponentModel.Container components = null;
		
		public uc_propertyAll()
		{
			// Must run first: the connection and DataWindow fields are created inside
			// InitializeComponent, and the assignments below would hit null fields before it.
			InitializeComponent();
			
			string ls_appPath =	System.Windows.Forms.Application.StartupPath;
			// Same file as oleDbConnection1; getRemainedMoney keeps a separate connection that it
			// opens and closes on every call.
			oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_appPath + @"\lanrerelData.mdb"";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=""Microsoft.Jet.OLEDB.4.0"";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			oleDbConnection2.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_appPath + @"\lanrerelData.mdb"";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=""Microsoft.Jet.OLEDB.4.0"";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			// Points at a different file from the other two connections and adds a database
			// password entry to its string.
			oleDbConnection3.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_appPath + @"\lanrerelLoan.mdb"";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=""Microsoft.Jet.OLEDB.4.0"";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:DataBase Password=<DATABASE_PASSWORD>; Jet OLEDB:Global Bulk Transactions=1";

			// Overrides the fixed designer LibraryList so the .pbl is found beside the running
			// executable.
			this.dw_listBank.LibraryList = ls_appPath + @"\yuritdw.pbl";
			this.dw_listBank.DataWindowObject = "dw_property_detail";
			
			this.dw_listFund.LibraryList = ls_appPath + @"\yuritdw.pbl";
			this.dw_listFund.DataWindowObject = "dw_property_detail";
			
			this.dw_listInsure.LibraryList = ls_appPath + @"\yuritdw.pbl";
			this.dw_listInsure.DataWindowObject = "dw_property_detail";
			
			this.dw_listLoan.LibraryList = ls_appPath + @"\yuritdw.pbl";
			this.dw_listLoan.DataWindowObject = "dw_property_loan";
			
			this.dw_listSpot.LibraryList = ls_appPath + @"\yuritdw.pbl";
			this.dw_listSpot.DataWindowObject = "dw_property_detail";
			
			this.dw_loanGraph.LibraryList = ls_appPath + @"\yuritdw.pbl";
			this.dw_loanGraph.DataWindowObject = "dw_property_loan_graph";
			
			this.dw_totalGraph.LibraryList = ls_appPath + @"\yuritdw.pbl";
			this.dw_totalGraph.DataWindowObject = "dw_property_all_graph";			

			// Redraw is switched on for every DataWindow after its object is set, so the controls
			// paint once data arrives.
			this.dw_listBank.SetRedrawOn();
			this.dw_listFund.SetRedrawOn();
			this.dw_listInsure.SetRedrawOn();
			this.dw_listLoan.SetRedrawOn();
			this.dw_listSpot.SetRedrawOn();
			this.dw_loanGraph.SetRedrawOn();
			this.dw_totalGraph.SetRedrawOn();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not from the finalizer
			// path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(uc_propertyAll));
			this.pictureBoxBg = new System.Windows.Forms.PictureBox();
			this.dw_totalGraph = new Sybase.DataWindow.DataWindowControl();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.labelBank = new System.Windows.Forms.Label();
			this.dw_listBank = new Sybase.DataWindow.DataWindowControl();
			this.dw_listFund = new Sybase.DataWindow.DataWindowControl();
			this.dw_listInsure = new Sybase.DataWindow.DataWindowControl();
			this.dw_listSpot = new Sybase.DataWindow.DataWindowControl();
			this.dw_listLoan = new Sybase.DataWindow.DataWindowControl();
			this.dw_loanGraph = new Sybase.DataWindow.DataWindowControl();
			this.labelFund = new System.Windows.Forms.Label();
			this.labelSpot = new System.Windows.Forms.Label();
			this.labelInsure = new System.Windows.Forms.Label();
			this.labelLoan = new System.Windows.Forms.Label();
			this.labelTotal = new System.Windows.Forms.Label();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
			this.oleDbConnection3 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand3 = new System.Data.OleDb.OleDbCommand();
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
			this.pictureBoxBg.Click += new System.EventHandler(this.pictureBoxBg_Click);
			// 
			// dw_totalGraph
			// 
			this.dw_totalGraph.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
			this.dw_totalGraph.DataWindowObject = "dw_property_all_graph";
			this.dw_totalGraph.LibraryList = "C:\\Project\\2. Code\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_totalGraph.Location = new System.Drawing.Point(469, 11);
			this.dw_totalGraph.Name = "dw_totalGraph";
			this.dw_totalGraph.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_totalGraph.Size = new System.Drawing.Size(340, 262);
			this.dw_totalGraph.TabIndex = 56;
			this.dw_totalGraph.Text = "dataWindowControl1";
			this.dw_totalGraph.Click += new System.EventHandler(this.dw_list_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.Font = new System.Drawing.Font("굴림", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label1.Location = new System.Drawing.Point(22, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(156, 14);
			this.label1.TabIndex = 57;
			this.label1.Text = "▶ 금융 자산";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.White;
			this.label2.Font = new System.Drawing.Font("굴림", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label2.Location = new System.Drawing.Point(476, 22);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(156, 14);
			this.label2.TabIndex = 58;
			this.label2.Text = "▶ 전체 소유 자산";
			this.label2.Click += new System.EventHandler(this.label2_Click);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.White;
			this.label4.Font = new System.Drawing.Font("굴림", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label4.Location = new System.Drawing.Point(22, 417);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(156, 14);
			this.label4.TabIndex = 60;
			this.label4.Text = "▶ 투자 자산";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.White;
			this.label5.Font = new System.Drawing.Font("굴림", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label5.Location = new System.Drawing.Point(22, 183);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(156, 14);
			this.label5.TabIndex = 61;
			this.label5.Text = "▶ 부동 자산";
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.White;
			this.label6.Font = new System.Drawing.Font("굴림", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label6.Location = new System.Drawing.Point(22, 293);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(156, 14);
			this.label6.TabIndex = 62;
			this.label6.Text = "▶ 위험대비 자산";
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.White;
			this.label7.Font = new System.Drawing.Font("굴림", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label7.Location = new System.Drawing.Point(476, 255);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(156, 14);
			this.label7.TabIndex = 63;
			this.label7.Text = "▶ 부채";
			// 
			// labelBank
			// 
			this.labelBank.BackColor = System.Drawing.Color.White;
			this.labelBank.Font = new System.Drawing.Font("굴림", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.labelBank.Location = new System.Drawing.Point(157, 22);
			this.labelBank.Name = "labelBank";
			this.labelBank.Size = new System.Drawing.Size(113, 14);
			this.labelBank.TabIndex = 65;
			this.labelBank.Text = "0,000,000,000 원";
			this.labelBank.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.labelBank.Click += new System.EventHandler(this.label9_Click);
			// 
			// dw_listBank
			// 
			this.dw_listBank.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.FixedSingle;
			this.dw_listBank.DataWindowObject = "dw_property_detail";
			this.dw_listBank.LibraryList = "C:\\Project\\2. Code\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_listBank.Location = new System.Drawing.Point(24, 43);
			this.dw_listBank.Name = "dw_listBank";
			this.dw_listBank.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_listBank.Size = new System.Drawing.Size(423, 127);
			this.dw_listBank.TabIndex = 66;
			this.dw_listBank.Text = "dataWindowControl1";
			// 
			// dw_listFund
			// 
			this.dw_listFund.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.FixedSingle;
			this.dw_listFund.DataWindowObject = "dw_property_detail";
			this.dw_listFund.LibraryList = "C:\\Project\\2. Code\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_listFund.Location = new System.Drawing.Point(24, 441);
			this.dw_listFund.Name = "dw_listFund";
			this.dw_listFund.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_listFund.Size = new System.Drawing.Size(423, 86);
			this.dw_listFund.TabIndex = 67;
			this.dw_listFund.Text = "dataWindowControl2";
			// 
			// dw_listInsure
			// 
			this.dw_listInsure.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.FixedSingle;
			this.dw_listInsure.DataWindowObject = "dw_property_detail";
			this.dw_listInsure.LibraryList = "C:\\Project\\2. Code\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_listInsure.Location = new System.Drawing.Point(24, 315);
			this.dw_listInsure.Name = "dw_listInsure";
			this.dw_listInsure.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_listInsure.Size = new System.Drawing.Size(423, 86);
			this.dw_listInsure.TabIndex = 68;
			this.dw_listInsure.Text = "dataWindowControl3";
			// 
			// dw_listSpot
			// 
			this.dw_listSpot.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.FixedSingle;
			this.dw_listSpot.DataWindowObject = "dw_property_detail";
			this.dw_listSpot.LibraryList = "C:\\Project\\2. Code\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_listSpot.Location = new System.Drawing.Point(24, 204);
			this.dw_listSpot.Name = "dw_listSpot";
			this.dw_listSpot.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_listSpot.Size = new System.Drawing.Size(423, 69);
			this.dw_listSpot.TabIndex = 69;
			this.dw_listSpot.Text = "dataWindowControl4";
			// 
			// dw_listLoan
			// 
			this.dw_listLoan.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.FixedSingle;
			this.dw_listLoan.DataWindowObject = "dw_property_loan";
			this.dw_listLoan.LibraryList = "C:\\Project\\2. Code\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_listLoan.Location = new System.Drawing.Point(477, 274);
			this.dw_listLoan.Name = "dw_listLoan";
			this.dw_listLoan.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_listLoan.Size = new System.Drawing.Size(314, 108);
			this.dw_listLoan.TabIndex = 70;
			this.dw_listLoan.Text = "dataWindowControl5";
			// 
			// dw_loanGraph
			// 
			this.dw_loanGraph.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
			this.dw_loanGraph.DataWindowObject = "dw_property_loan_graph";
			this.dw_loanGraph.LibraryList = "C:\\Project\\2. Code\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_loanGraph.Location = new System.Drawing.Point(456, 383);
			this.dw_loanGraph.Name = "dw_loanGraph";
			this.dw_loanGraph.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_loanGraph.Size = new System.Drawing.Size(347, 156);
			this.dw_loanGraph.TabIndex = 71;
			this.dw_loanGraph.Text = "dataWindowControl6";
			// 
			// labelFund
			// 
			this.labelFund.BackColor = System.Drawing.Color.White;
			this.labelFund.Font = new System.Drawing.Font("굴림", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.labelFund.Location = new System.Drawing.Point(157, 417);
			this.labelFund.Name = "labelFund";
			this.labelFund.Size = new System.Drawing.Size(113, 14);
			this.labelFund.TabIndex = 72;
			this.labelFund.Text = "0,000,000,000 원";
			this.labelFund.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelSpot
			// 
			this.labelSpot.BackColor = System.Drawing.Color.White;
			this.labelSpot.Font = new System.Drawing.Font("굴림", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.labelSpot.Location = new System.Drawing.Point(157, 183);
			this.labelSpot.Name = "labelSpot";
			this.labelSpot.Size = new System.Drawing.Size(113, 14);
			this.labelSpot.TabIndex = 73;
			this.labelSpot.Text = "0,000,000,000 원";
			this.labelSpot.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelInsure
			// 
			this.labelInsure.BackColor = System.Drawing.Color.White;
			this.labelInsure.Font = new System.Drawing.Font("굴림", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.labelInsure.Location = new System.Drawing.Point(157, 293);
			this.labelInsure.Name = "labelInsure";
			this.labelInsure.Size = new System.Drawing.Size(113, 14);
			this.labelInsure.TabIndex = 74;
			this.labelInsure.Text = "0,000,000,000 원";
			this.labelInsure.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelLoan
			// 
			this.labelLoan.BackColor = System.Drawing.Color.White;
			this.labelLoan.Font = new System.Drawing.Font("굴림", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.labelLoan.Location = new System.Drawing.Point(610, 255);
			this.labelLoan.Name = "labelLoan";
			this.labelLoan.Size = new System.Drawing.Size(109, 14);
			this.labelLoan.TabIndex = 75;
			this.labelLoan.Text = "0,000,000,000 원";
			this.labelLoan.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelTotal
			// 
			this.labelTotal.BackColor = System.Drawing.Color.White;
			this.labelTotal.Font = new System.Drawing.Font("굴림", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.labelTotal.Location = new System.Drawing.Point(610, 23);
			this.labelTotal.Name = "labelTotal";
			this.labelTotal.Size = new System.Drawing.Size(109, 14);
			this.labelTotal.TabIndex = 76;
			this.labelTotal.Text = "0,000,000,000 원";
			this.labelTotal.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// uc_propertyAll
			// 
			this.Controls.Add(this.labelTotal);
			this.Controls.Add(this.labelLoan);
			this.Controls.Add(this.labelInsure);
			this.Controls.Add(this.labelSpot);
			this.Controls.Add(this.labelFund);
			this.Controls.Add(this.dw_loanGraph);
			this.Controls.Add(this.dw_listLoan);
			this.Controls.Add(this.dw_listSpot);
			this.Controls.Add(this.dw_listInsure);
			this.Controls.Add(this.dw_listFund);
			this.Controls.Add(this.dw_listBank);
			this.Controls.Add(this.labelBank);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dw_totalGraph);
			this.Controls.Add(this.pictureBoxBg);
			this.Name = "uc_propertyAll";
			this.Size = new System.Drawing.Size(1321, 550);
			this.Load += new System.EventHandler(this.uc_propertyAll_Load);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Attached to dw_totalGraph.Click in InitializeComponent; empty, so clicks on the chart
		/// have no effect.
		/// </summary>
		private void dw_list_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Attached to labelBank.Click; empty body.
		/// </summary>
		private void label9_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Attached to label2.Click; empty body.
		/// </summary>
		private void label2_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Attached to pictureBoxBg.Click; empty body.
		/// </summary>
		private void pictureBoxBg_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Attached to the control's Load event; empty, so no data is read until readData is
		/// called.
		/// </summary>
		private void uc_propertyAll_Load(object sender, System.EventArgs e)
		{
		}
        /// <summary>
        /// Rebuilds every list, label and chart from the databases; it assumes InitializeComponent
        /// and the constructor have set connections and DataWindow objects. Asset totals accumulate
        /// in ll_sum, and debt in ll_loanData, both in won.
        /// </summary>
        public void readData()
        {
			int li_size;
			long			ll_remainedMoney;
			string			ls_date, ls_sql, ls_data;
			long			ll_sum, ll_money;
			long 		ll_loanData;
			OleDbDataReader oleDbDataReader1;

			DateTime today = DateTime.Now;
			// Builds an eight-character yyyyMMdd string by zero-padding month and day, e.g. month
			// 3 and day 7 append "0307" to the four-digit year.
			ls_date = today.Year.ToString();
			if( DateTime.Now.Month < 10 )
				ls_date += "0" + DateTime.Now.Month.ToString();
			else
				ls_date += DateTime.Now.Month.ToString();

			if( DateTime.Now.Day < 10 )
				ls_date += "0" + DateTime.Now.Day.ToString();
			else
				ls_date += DateTime.Now.Day.ToString();

			// Connections are opened only if closed, and both are closed again near the end of
			// this method.
			if( this.oleDbConnection1.State == System.Data.ConnectionState.Closed )
				this.oleDbConnection1.Open();
			
			if( this.oleDbConnection3.State == System.Data.ConnectionState.Closed )
				this.oleDbConnection3.Open();
			
			// Reset clears the previous chart rows, so the InsertRow(1)…InsertRow(4) calls below
			// always produce rows 1 to 4 in that order.
			this.dw_totalGraph.Reset();
			
			ls_data = "";
			ll_sum = 0;
			ll_money = 0;
			
			// Account types 0 and 1 form the first group; only visible accounts with status 'Y'
			// are listed, in bankOrder.
			ls_sql = " select ";
			ls_sql += "		bankID, bankName, bankAccountNumber, bankMoney, bankMemo, accountType, bankOrder ";
			ls_sql += "	from ";
			ls_sql += "		bankTable ";
			ls_sql += " where ";
			ls_sql += "		bankVisible = 1 ";
			ls_sql += "		and bankStatus = 'Y' ";
			ls_sql += "		and (accountType = 0 or accountType = 1) ";
			ls_sql += " order by ";
			ls_sql += "		bankOrder asc ";
			this.dw_listBank.Reset();

			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection1 );		
			oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();
			
			while( oleDbDataReader1.Read() )
			{
				// InsertRow(0) appends after the last row and returns the new row number, which
				// the SetItem calls then address.
				li_size = this.dw_listBank.InsertRow(0);
				this.dw_listBank.SetItemDouble( li_size, "bankID", oleDbDataReader1.GetInt32(0) );
				this.dw_listBank.SetItemString( li_size, "dataname", oleDbDataReader1.GetString(1) );
				// The stored bankMoney value is only a placeholder; the loop below overwrites
				// datavalue with the computed balance.
				this.dw_listBank.SetItemDouble( li_size, "datavalue", oleDbDataReader1.GetInt32(3) );
			}

			oleDbDataReader1.Close();
			this.oleDbCommand1.Dispose();
					
			ll_money = 0;
			// DataWindow rows are numbered from 1, hence the bound RowCount + 1.
			for( int iCnt = 1; iCnt < this.dw_listBank.RowCount + 1; iCnt++ )
			{
				// Each account balance comes from its transaction history up to ls_date; the
				// balances are summed into ll_money for the group.
				ll_remainedMoney = this.getRemainedMoney( Convert.ToInt32(this.dw_listBank.GetItemDouble(iCnt,"bankID")), ls_date );
				this.dw_listBank.SetItemDouble( iCnt, "datavalue", Convert.ToDouble(ll_remainedMoney) );
				ll_money += ll_remainedMoney;
			}
			
			ll_sum += ll_money;
			// With the default two decimal places, "n" turns 1234567 into "1,234,567.00"; trimming
			// three characters leaves "1,234,567".
			ls_data = ll_money.ToString("n");
			ls_data = ls_data.Substring(0, ls_data.Length - 3);
			this.labelBank.Text = ls_data + " 원";
			this.dw_totalGraph.InsertRow(1);
			this.dw_totalGraph.SetItemString( 1, "title1", "금융자산 " );
			this.dw_totalGraph.SetItemDouble( 1, "data1", Convert.ToDouble(ll_money) );
			
			ls_sql = " select ";
			ls_sql += "		bankID, bankName, bankAccountNumber, bankMoney, bankMemo, accountType, bankOrder ";
			ls_sql += "	from ";
			ls_sql += "		bankTable ";
			ls_sql += " where ";
			ls_sql += "		bankVisible = 1 ";
			ls_sql += "		and bankStatus = 'Y' ";
			// Account types 3 and 4 form the investment group, handled exactly like the first
			// group.
			ls_sql += "		and (accountType = 3 or accountType = 4) ";
			ls_sql += " order by ";
			ls_sql += "		bankOrder asc ";
			this.dw_listFund.Reset();

			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection1 );	
			oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();
			li_size = 0;
			while( oleDbDataReader1.Read() )
			{
				li_size = this.dw_listFund.InsertRow(0);
				this.dw_listFund.SetItemDouble( li_size, "bankID", oleDbDataReader1.GetInt32(0) );
				this.dw_listFund.SetItemString( li_size, "dataname", oleDbDataReader1.GetString(1) );
				this.dw_listFund.SetItemDouble( li_size, "datavalue", oleDbDataReader1.GetInt32(3) );
			}

			oleDbDataReader1.Close();
			this.oleDbCommand1.Dispose();
					
			ll_money = 0;
			for( int iCnt = 1; iCnt < this.dw_listFund.RowCount + 1; iCnt++ )
			{
				ll_remainedMoney = this.getRemainedMoney( Convert.ToInt32(this.dw_listFund.GetItemDouble(iCnt,"bankID")), ls_date );
				this.dw_listFund.SetItemDouble( iCnt, "datavalue", Convert.ToDouble(ll_remainedMoney) );
				ll_money += ll_remainedMoney;
			}
			
			ll_sum += ll_money;
			ls_data = ll_money.ToString("n");
			ls_data = ls_data.Substring(0, ls_data.Length - 3);
			this.labelFund.Text = ls_data + " 원";
			this.dw_totalGraph.InsertRow(2);
			this.dw_totalGraph.SetItemString( 2, "title1", "투자자산 " );
			this.dw_totalGraph.SetItemDouble( 2, "data1", Convert.ToDouble(ll_money) );
						

			ls_sql = " select ";
			ls_sql += "		iid, iname, itotal ";
			ls_sql += " from ";
			ls_sql += "		insureTable ";
			ls_sql += "	where ";
			ls_sql += "		insureStatus = 1 ";

			// Insurance totals use the itotal column directly rather than a transaction history.
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection1 );
			try
			{
				oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();
			
				ll_money = 0;
				this.dw_listInsure.Reset();
				while( oleDbDataReader1.Read() )
				{
					li_size = this.dw_listInsure.InsertRow(0);
					this.dw_listInsure.SetItemDouble( li_size, "bankID", oleDbDataReader1.GetInt32(0) );
					this.dw_listInsure.SetItemString( li_size, "dataname", oleDbDataReader1.GetString(1) );
					this.dw_listInsure.SetItemDouble( li_size, "datavalue", oleDbDataReader1.GetInt32(2) );
				
					ll_money += oleDbDataReader1.GetInt32(2);
				}
			}
			catch(Exception)
			{
				// If the query or a read fails, the group total becomes 0 and a warning is shown;
				// rows already added to the list stay there.
				ll_money = 0;
				MessageBox.Show("전체 자산 현황에서 보험 자산 파악에 문제가 있습니다.\r\n\r\n고객센터로 문의주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}		
			
				
			oleDbDataReader1.Close();
			this.oleDbCommand1.Dispose();

			ll_sum += ll_money;
			ls_data = ll_money.ToString("n");
			ls_data = ls_data.Substring(0, ls_data.Length - 3);
			this.labelInsure.Text = ls_data + " 원";
			this.dw_totalGraph.InsertRow(3);
			this.dw_totalGraph.SetItemString( 3, "title1", "위험대비 " );
			this.dw_totalGraph.SetItemDouble( 3, "data1", Convert.ToDouble(ll_money) );

			// All rows of spotTable are taken without a filter; column order differs from the
			// other queries, so ordinals 2, 0 and 1 map to id, name and value.
			ls_sql = " select ";
			ls_sql += "		spotName, spotMoney, spotid ";
			ls_sql += "	from ";
			ls_sql += "		spotTable ";

			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection1 );
			try
			{
				oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();
			
				ll_money = 0;
				this.dw_listSpot.Reset();
				while( oleDbDataReader1.Read() )
				{
					li_size = this.dw_listSpot.InsertRow(0);
					this.dw_listSpot.SetItemDouble( li_size, "bankID", oleDbDataReader1.GetInt32(2) );
					this.dw_listSpot.SetItemString( li_size, "dataname", oleDbDataReader1.GetString(0) );
					this.dw_listSpot.SetItemDouble( li_size, "datavalue", oleDbDataReader1.GetInt32(1) );

					ll_money += oleDbDataReader1.GetInt32(1);
				}
			}
			catch( Exception e )
			{
				string se;
				se = e.Message;
				ll_money = 0;
				MessageBox.Show("전체 자산 현황에서 부동 자산 파악에 문제가 있습니다.\r\n\r\n고객센터로 문의주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}

			oleDbDataReader1.Close();
			this.oleDbCommand1.Dispose();

			ll_sum += ll_money;
			ls_data = ll_money.ToString("n");
			ls_data = ls_data.Substring(0, ls_data.Length - 3);
			this.labelSpot.Text = ls_data + " 원";
			this.dw_totalGraph.InsertRow(4);
			this.dw_totalGraph.SetItemString( 4, "title1", "부동자산 " );
			this.dw_totalGraph.SetItemDouble( 4, "data1", Convert.ToDouble(ll_money) );


			// labelTotal shows only the four asset groups; debt is not yet included at this point.
			ls_data = ll_sum.ToString("n");
			ls_data = ls_data.Substring(0, ls_data.Length - 3);
			this.labelTotal.Text = ls_data + " 원";

			// Each detail row gets the same grand asset total in totalproperty, alongside its own
			// datavalue.
			for( int iCnt = 1; iCnt < this.dw_listBank.RowCount + 1; iCnt++ )
			{
				this.dw_listBank.SetItemDouble( iCnt, "totalproperty", Convert.ToDouble(ll_sum) );
			}
			
			for( int iCnt = 1; iCnt < this.dw_listFund.RowCount + 1; iCnt++ )
			{
				this.dw_listFund.SetItemDouble( iCnt, "totalproperty", Convert.ToDouble(ll_sum) );
			}
			
			for( int iCnt = 1; iCnt < this.dw_listSpot.RowCount + 1; iCnt++ )
			{
				this.dw_listSpot.SetItemDouble( iCnt, "totalproperty", Convert.ToDouble(ll_sum) );
			}
			
			for( int iCnt = 1; iCnt < this.dw_listInsure.RowCount + 1; iCnt++ )
			{
				this.dw_listInsure.SetItemDouble( iCnt, "totalproperty", Convert.ToDouble(ll_sum) );
			}
			
			ll_loanData = 0;
			
			ls_sql = " select ";
			ls_sql += "		bankID, bankName ";
			ls_sql += "	from ";
			ls_sql += "		bankTable ";
			ls_sql += " where ";
			// Accounts of type 2 supply the first debt rows; they set bankid but not loanid.
			ls_sql += "		accountType = 2 ";
			ls_sql += "		and bankVisible = 1 ";
			ls_sql += "		and bankStatus = 'Y' ";
			ls_sql += " order by ";
			ls_sql += "		bankOrder asc";

			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection1 );
			this.dw_listLoan.Reset();
			try
			{
				oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();
				// A failure here shows no message; whatever rows were read before it remain in the
				// list.
				while( oleDbDataReader1.Read() )
				{
					li_size = this.dw_listLoan.InsertRow(0);
					this.dw_listLoan.SetItemDouble( li_size, "bankid", oleDbDataReader1.GetInt32(0) );
					this.dw_listLoan.SetItemString( li_size, "title1", oleDbDataReader1.GetString(1) );
				}	
				oleDbDataReader1.Close();
				this.oleDbCommand1.Dispose();
			}
			catch( Exception e )
			{
				string se;
				se = e.Message;
			}
				

			for( int iCnt = 1; iCnt < this.dw_listLoan.RowCount + 1; iCnt++ )
			{
				ll_remainedMoney = this.getRemainedMoney( Convert.ToInt32(this.dw_listLoan.GetItemDouble(iCnt,"bankID")), ls_date );
				// The balance is negated, so an account holding -500 contributes 500 of debt.
				this.dw_listLoan.SetItemDouble( iCnt, "data1", -Convert.ToDouble(ll_remainedMoney) );
				ll_loanData += ll_remainedMoney;
				
			}
			
			ls_sql = " select ";
			ls_sql += "		loanName, loanpaytotal, loanid, loantotal, loanoriginal ";
			ls_sql += "	from ";
			ls_sql += "		loanList ";
			ls_sql += " where ";
			ls_sql += "		loanstatus = 1 ";

			
			this.oleDbCommand3 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection3 );
			oleDbDataReader1 = this.oleDbCommand3.ExecuteReader();
			
			while( oleDbDataReader1.Read() )
			{
				li_size = this.dw_listLoan.InsertRow(0);
				this.dw_listLoan.SetItemDouble( li_size, "loanid", oleDbDataReader1.GetInt32(2) );
				this.dw_listLoan.SetItemString( li_size, "title1", oleDbDataReader1.GetString(0) );
				// data1 = loanpaytotal + loanoriginal − loantotal, e.g. 100 + 1000 − 200 gives
				// 900, before notes are subtracted below.
				this.dw_listLoan.SetItemDouble( li_size, "data1", oleDbDataReader1.GetInt32(1) + oleDbDataReader1.GetInt32(4) - oleDbDataReader1.GetInt32(3) );
			}

			oleDbDataReader1.Close();
			this.oleDbCommand3.Dispose();

			int li_total, li_paid;
			li_total = 0;
			li_paid = 0;
			// Only rows from loanList have a nonzero loanid, so bank-sourced debt rows skip this
			// adjustment.
			for( int iCnt = 1; iCnt < this.dw_listLoan.RowCount + 1; iCnt++ )
			{
				if( this.dw_listLoan.GetItemDouble(iCnt,"loanid") != 0 )
				{
					li_total = Convert.ToInt32(this.dw_listLoan.GetItemDouble(iCnt, "data1") );
				  	ls_sql = " select ";
					ls_sql += "		sum (noteValue) ";
					ls_sql += "	from ";
					ls_sql += "		noteDetail ";
					ls_sql += "	where ";
					ls_sql += "		loanID = ?";
					// The note sum is queried on oleDbConnection1, the data file, even though the
					// loan rows came from oleDbConnection3.
					this.oleDbCommand3 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection1 );
					this.oleDbCommand3.Parameters.AddWithValue( "@loanID", this.dw_listLoan.GetItemDouble(iCnt,"loanid") );
					li_paid = 0;
					try
					{
						// When a loan has no notes, SUM yields DBNull, whose ToString is empty;
						// Convert.ToInt32 then throws, and li_paid stays 0.
						li_paid = Convert.ToInt32(this.oleDbCommand3.ExecuteScalar().ToString());
					}
					catch(Exception e)
					{
						string se;
						se = e.Message;
					}
					this.oleDbCommand3.Dispose();
					// Example: data1 900 and notes summing to 300 leave 600 outstanding.
					li_total -= li_paid;
					this.dw_listLoan.SetItemDouble( iCnt, "data1", li_total );
				}
			}

			// The earlier ll_loanData sum is discarded; the debt total is recomputed from the
			// adjusted rows.
			ll_loanData = 0;
			for( int iCnt = 1; iCnt < this.dw_listLoan.RowCount + 1; iCnt++ )
			{
				// Rows with less than 1 remaining (paid off or negative) are removed; iCnt--
				// re-examines the same index because DeleteRow shifts later rows up.
				if( this.dw_listLoan.GetItemDouble( iCnt, "data1") < 1 )
				{
					this.dw_listLoan.DeleteRow(iCnt);
					iCnt--;
				}
				else
					ll_loanData += Convert.ToInt32(this.dw_listLoan.GetItemDouble(iCnt, "data1"));
			}
			
			ls_data = ll_loanData.ToString("n");
			ls_data = ls_data.Substring(0, ls_data.Length - 3);
			this.labelLoan.Text = ls_data + " 원";
			this.oleDbConnection3.Close();
			this.oleDbConnection1.Close();
						
			
			// From here ll_sum means assets plus debt, the base of the percentages below.
			ll_sum = ll_sum + ll_loanData;
			
			this.dw_loanGraph.Reset();

			// With nothing owned and nothing owed, both bars are set to 0 to avoid dividing by
			// zero.
			if( ll_sum == 0 )
			{
				this.dw_loanGraph.InsertRow(1);
				this.dw_loanGraph.SetItemString(1, "title1", "소유 자산" );
				this.dw_loanGraph.SetItemDouble(1, "data1", Convert.ToDouble(0) );
				this.dw_loanGraph.InsertRow(2);
				this.dw_loanGraph.SetItemString(2, "title1", "부채" );
				this.dw_loanGraph.SetItemDouble(2, "data1", Convert.ToDouble(0) );
				return;
			}
			
			// Example: assets 300 and debt 100 make ll_sum 400, giving 75 and 25; the two values
			// always add to 100.
			double ldb_graph1 = (Convert.ToDouble(ll_sum - ll_loanData) / Convert.ToDouble(ll_sum)) * 100;
			double ldb_graph2 = (Convert.ToDouble(ll_loanData) / Convert.ToDouble(ll_sum)) * 100;

			this.dw_loanGraph.InsertRow(1);
			this.dw_loanGraph.SetItemString(1, "title1", "소유 자산" );
			this.dw_loanGraph.SetItemDouble(1, "data1", ldb_graph1 );
			this.dw_loanGraph.InsertRow(2);
			this.dw_loanGraph.SetItemString(2, "title1", "부채" );
			this.dw_loanGraph.SetItemDouble(2, "data1", ldb_graph2 );
        }
		
		
		/// <summary>
		/// Returns the balance of account ai_bank as deposits minus withdrawals, over transactions
		/// dated up to as_toDate; it opens and closes oleDbConnection2 itself.
		/// </summary>
		private long getRemainedMoney( int ai_bank, string as_toDate )
		{
			string ls_sql, ls_toDate;
			OleDbDataReader oleDbDataReader1;
			long ll_sum;
			
			if( this.oleDbConnection2.State == System.Data.ConnectionState.Closed )
				this.oleDbConnection2.Open();

			ls_toDate = DateTime.Now.Year.ToString();
			
			if( DateTime.Now.Month < 10 )
				ls_toDate = ls_toDate + "0" + DateTime.Now.Month.ToString();
			else
				ls_toDate = ls_toDate + DateTime.Now.Month.ToString();
					
			// A six-character yyyyMM matching the current month gets today's day appended; any
			// other value gets "32", so a month string covers every day. readData passes eight
			// characters, which never equal the six-character ls_toDate and so take the "32"
			// branch.
			if( as_toDate == ls_toDate )
				if( DateTime.Now.Day < 10 )
					as_toDate = as_toDate + "0" + DateTime.Now.Day.ToString();
				else
					as_toDate = as_toDate + DateTime.Now.Day.ToString();
			else
				as_toDate = as_toDate + "32";
				
			ll_sum = 0;

			ls_sql = " select ";
			ls_sql += "		bankMoney, bankType ";
			ls_sql += "	from ";
			ls_sql += "		bankDetail ";
			ls_sql += "	where ";
			ls_sql += "		bankID = ?";
			// bankDate and bankDateDay are concatenated and compared as strings against the upper
			// bound; '00000000' is the lower bound.
			ls_sql += "		and bankDate+bankDateDay between '00000000' and ?";
			ls_sql += "	order by bankDate+bankDateDay asc";

			this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection2 );			
			// OleDb binds ? placeholders by position, so these parameters must be added in the
			// same order as the placeholders appear.
			this.oleDbCommand2.Parameters.AddWithValue( "@bankID", ai_bank );
			this.oleDbCommand2.Parameters.AddWithValue( "@toDate", as_toDate );

			oleDbDataReader1 = this.oleDbCommand2.ExecuteReader();

			while( oleDbDataReader1.Read() )
			{					
				// bankType 1 adds the amount and any other type subtracts it, e.g. +500 then −200
				// gives 300.
				if( oleDbDataReader1.GetInt32(1) == 1 )
				{
					ll_sum += oleDbDataReader1.GetInt32(0);
				}
				else
				{
					ll_sum -= oleDbDataReader1.GetInt32(0);
				}
			}

			oleDbDataReader1.Close();
			this.oleDbCommand2.Dispose();
			
			this.oleDbConnection2.Close();

			return ll_sum;
		}
	}
}
