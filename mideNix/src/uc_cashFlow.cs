/*
 * Shows summed amounts per tree name for two tree types over a chosen date range, read from an
 * Access database file in the application's startup folder, as two lists, two graphs and two
 * formatted totals. The constructor points the OLE DB connection and the four DataWindow controls
 * at files beside the executable. Clicking either date box opens a calendar dialog, stores the
 * picked date as an eight-character string in a shared field and calls readData. readData opens
 * the connection and runs one grouped query per side. It fills and sorts each list, adds shares
 * and top-ten graph rows, closes the connection and writes the totals.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Data.OleDb;

namespace mideNix
{
	#region public class uc_cashflow	: System.Windows.Forms.UserControl
	public class uc_cashFlow	: System.Windows.Forms.UserControl
	{
		System.Windows.Forms.Label label2;
		System.Windows.Forms.Label label3;

		private System.Windows.Forms.TextBox textBoxDateFrom;
		private System.Windows.Forms.PictureBox pictureBoxBg;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TextBox textBoxDateTo;

		/// <summary>
		/// These defaults are the bounds of the between filter until a date is picked, so any
		/// eight-digit string value falls inside them.
		/// </summary>
		String	is_dateFrom = "00000000";
		String	is_dateTo = "99999999";
		private System.Windows.Forms.Label labelCashIn;
		private Sybase.DataWindow.DataWindowControl dw_cashInGraph;
		private Sybase.DataWindow.DataWindowControl dw_cashOutGraph;
		private System.Windows.Forms.Label labelCashOut;
		/// <summary>
		/// The list DataWindows hold one row per tree name with columns treeName, notemoney and
		/// notepercent; readData copies from them into the graph DataWindows.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_cashInList;
		private Sybase.DataWindow.DataWindowControl dw_cashOutList;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region public uc_cashFlow()
		public uc_cashFlow()
		{
			
			InitializeComponent();

			String	ls_currentPath;
			ls_currentPath = Application.StartupPath;

			// The data source is built from the startup path at run time, so the database file
			// must sit beside the executable; InitializeComponent sets no connection string.
			this.oleDbConnection1.ConnectionString = @"Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=""" + ls_currentPath + @"\lanrerelData.mdb"";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=""Microsoft.Jet.OLEDB.4.0"";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
		
			// These assignments replace the absolute library paths set in InitializeComponent, so
			// they must run after it.
			this.dw_cashInGraph.LibraryList = ls_currentPath + @"\yuritdw.pbl" ;
			this.dw_cashOutGraph.LibraryList = ls_currentPath + @"\yuritdw.pbl" ;
			this.dw_cashInList.LibraryList = ls_currentPath + @"\yuritdw.pbl" ;
			this.dw_cashOutList.LibraryList = ls_currentPath + @"\yuritdw.pbl" ;
			
			this.dw_cashInGraph.DataWindowObject = "dw_property_all_graph";
			this.dw_cashOutGraph.DataWindowObject = "dw_property_all_graph";
			this.dw_cashInList.DataWindowObject = "dw_cashflowlist";
			this.dw_cashOutList.DataWindowObject = "dw_cashflowlist";
			
			this.dw_cashInGraph.SetRedrawOn();
			this.dw_cashOutGraph.SetRedrawOn();
			this.dw_cashInList.SetRedrawOn();
			this.dw_cashOutList.SetRedrawOn();
		}
		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(uc_cashFlow));
            this.labelCashIn = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dw_cashInGraph = new Sybase.DataWindow.DataWindowControl();
            this.dw_cashOutGraph = new Sybase.DataWindow.DataWindowControl();
            this.labelCashOut = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dw_cashInList = new Sybase.DataWindow.DataWindowControl();
            this.dw_cashOutList = new Sybase.DataWindow.DataWindowControl();
            this.textBoxDateFrom = new System.Windows.Forms.TextBox();
            this.pictureBoxBg = new System.Windows.Forms.PictureBox();
            this.textBoxDateTo = new System.Windows.Forms.TextBox();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelCashIn
            // 
            this.labelCashIn.BackColor = System.Drawing.Color.White;
            this.labelCashIn.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelCashIn.Location = new System.Drawing.Point(111, 54);
            this.labelCashIn.Name = "labelCashIn";
            this.labelCashIn.Size = new System.Drawing.Size(109, 14);
            this.labelCashIn.TabIndex = 79;
            this.labelCashIn.Text = "0,000,000,000 원";
            this.labelCashIn.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label2.Location = new System.Drawing.Point(23, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(156, 14);
            this.label2.TabIndex = 78;
            this.label2.Text = "▶ 현금 수입";
            // 
            // dw_cashInGraph
            // 
            this.dw_cashInGraph.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
            this.dw_cashInGraph.DataWindowObject = "dw_property_all_graph";
            this.dw_cashInGraph.LibraryList = "C:\\Project\\2. Code\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
            this.dw_cashInGraph.Location = new System.Drawing.Point(14, 46);
            this.dw_cashInGraph.Name = "dw_cashInGraph";
            this.dw_cashInGraph.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Horizontal;
            this.dw_cashInGraph.Size = new System.Drawing.Size(400, 300);
            this.dw_cashInGraph.TabIndex = 77;
            this.dw_cashInGraph.Text = "dataWindowControl1";

            // 
            // dw_cashOutGraph
            // 
            this.dw_cashOutGraph.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
            this.dw_cashOutGraph.DataWindowObject = "dw_property_all_graph";
            this.dw_cashOutGraph.LibraryList = "C:\\Project\\2. Code\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
            this.dw_cashOutGraph.Location = new System.Drawing.Point(401, 46);
            this.dw_cashOutGraph.Name = "dw_cashOutGraph";
            this.dw_cashOutGraph.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Horizontal;
            this.dw_cashOutGraph.Size = new System.Drawing.Size(407, 300);
            this.dw_cashOutGraph.TabIndex = 80;
            this.dw_cashOutGraph.Text = "dataWindowControl1";

            // 
            // labelCashOut
            // 
            this.labelCashOut.BackColor = System.Drawing.Color.White;
            this.labelCashOut.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelCashOut.Location = new System.Drawing.Point(503, 54);
            this.labelCashOut.Name = "labelCashOut";
            this.labelCashOut.Size = new System.Drawing.Size(109, 14);
            this.labelCashOut.TabIndex = 82;
            this.labelCashOut.Text = "0,000,000,000 원";
            this.labelCashOut.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label3.Location = new System.Drawing.Point(411, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(156, 14);
            this.label3.TabIndex = 81;
            this.label3.Text = "▶ 현금 지출";

            // 
            // dw_cashInList
            // 
            this.dw_cashInList.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.FixedSingle;
            this.dw_cashInList.DataWindowObject = "dw_cashflowlist";
            this.dw_cashInList.LibraryList = "C:\\Project\\2. Code\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
            this.dw_cashInList.Location = new System.Drawing.Point(24, 339);
            this.dw_cashInList.Name = "dw_cashInList";
            this.dw_cashInList.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
            this.dw_cashInList.Size = new System.Drawing.Size(378, 197);
            this.dw_cashInList.TabIndex = 83;
            this.dw_cashInList.Text = "dataWindowControl1";
            // 
            // dw_cashOutList
            // 
            this.dw_cashOutList.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.FixedSingle;
            this.dw_cashOutList.DataWindowObject = "dw_cashflowlist";
            this.dw_cashOutList.LibraryList = "C:\\Project\\2. Code\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
            this.dw_cashOutList.Location = new System.Drawing.Point(411, 339);
            this.dw_cashOutList.Name = "dw_cashOutList";
            this.dw_cashOutList.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
            this.dw_cashOutList.Size = new System.Drawing.Size(378, 197);
            this.dw_cashOutList.TabIndex = 84;
            this.dw_cashOutList.Text = "dataWindowControl1";

            // 
            // textBoxDateFrom
            // 
            this.textBoxDateFrom.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxDateFrom.Location = new System.Drawing.Point(90, 17);
            this.textBoxDateFrom.Name = "textBoxDateFrom";
            this.textBoxDateFrom.Size = new System.Drawing.Size(87, 14);
            this.textBoxDateFrom.TabIndex = 85;
            this.textBoxDateFrom.Text = "최소일자";
            this.textBoxDateFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxDateFrom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxDateFrom_MouseDown);
            this.textBoxDateFrom.TextChanged += new System.EventHandler(this.textBoxDateFrom_TextChanged);
            // 
            // pictureBoxBg
            // 
            this.pictureBoxBg.AccessibleDescription = "";
            this.pictureBoxBg.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxBg.BackgroundImage")));
            this.pictureBoxBg.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxBg.Name = "pictureBoxBg";
            this.pictureBoxBg.Size = new System.Drawing.Size(820, 550);
            this.pictureBoxBg.TabIndex = 86;
            this.pictureBoxBg.TabStop = false;

            // 
            // textBoxDateTo
            // 
            this.textBoxDateTo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxDateTo.Location = new System.Drawing.Point(219, 17);
            this.textBoxDateTo.Name = "textBoxDateTo";
            this.textBoxDateTo.Size = new System.Drawing.Size(93, 14);
            this.textBoxDateTo.TabIndex = 87;
            this.textBoxDateTo.Text = "최대일자";
            this.textBoxDateTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxDateTo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxDateTo_MouseDown);

            // button1
            // 
            this.button1.Location = new System.Drawing.Point(374, 10);
            this.button1.Name = "button1";
            this.button1.TabIndex = 88;
            this.button1.Text = "button1";
            this.button1.Visible = false;

            // uc_cashFlow
            // 
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBoxDateTo);
            this.Controls.Add(this.textBoxDateFrom);
            this.Controls.Add(this.dw_cashOutList);
            this.Controls.Add(this.dw_cashInList);
            this.Controls.Add(this.labelCashOut);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dw_cashOutGraph);
            this.Controls.Add(this.labelCashIn);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dw_cashInGraph);
            this.Controls.Add(this.pictureBoxBg);
            this.Name = "uc_cashFlow";
            this.Size = new System.Drawing.Size(820, 550);
            this.ResumeLayout(false);
        }
		#endregion



		#region private void textBoxDateFrom_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		/// <summary>
		/// When Apply is checked, the eight-character short form is shown as yyyy/MM/dd and stored
		/// raw in is_dateFrom. readData runs even when the dialog is cancelled, which reloads with
		/// the previous bounds.
		/// </summary>
		private void textBoxDateFrom_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// 달력을 화면에 출력한다.
			Lanrerel.FormCalendar	frmD = new Lanrerel.FormCalendar("C");
			frmD.ShowDialog();

			if(frmD.getApplyChecked()) {
				// The short form must have at least eight characters or Substring throws; for
				// example "12345678" is shown as "1234/56/78".
				textBoxDateFrom.Text = frmD.getSelectedDateShortForm().Substring(0,4) + "/" + frmD.getSelectedDateShortForm().Substring(4,2) + "/" + frmD.getSelectedDateShortForm().Substring(6,2) ;
				is_dateFrom = frmD.getSelectedDateShortForm();
			}
			this.button1.Focus();

			readData();

		}
		#endregion

		#region private void textBoxDateFrom_TextChanged(object sender, System.EventArgs e)
		/// <summary>
		/// The body is empty, so typing in the box does not change is_dateFrom; only the calendar
		/// path does.
		/// </summary>
		private void textBoxDateFrom_TextChanged(object sender, System.EventArgs e)
		{
		
		}
		#endregion

		#region private void textBoxDateTo_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		/// <summary>
		/// This mirrors the from-date handler but writes is_dateTo, the upper bound of the same
		/// between filter.
		/// </summary>
		private void textBoxDateTo_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// 달력을 화면에 출력한다.
			Lanrerel.FormCalendar	frmD = new Lanrerel.FormCalendar("C");
			frmD.ShowDialog();

			if(frmD.getApplyChecked()) {
				textBoxDateTo.Text = frmD.getSelectedDateShortForm().Substring(0,4) + "/" + frmD.getSelectedDateShortForm().Substring(4,2) + "/" + frmD.getSelectedDateShortForm().Substring(6,2) ;
				is_dateTo = frmD.getSelectedDateShortForm();

			}
			this.button1.Focus();

			readData();
		}
		#endregion

		#region public void readData()
		/// <summary>
		/// All four DataWindows are reset before filling, so repeated calls replace the rows rather
		/// than append to them.
		/// </summary>
		public void readData()
		{
			#region 변수선언
			String		ls_query, ls_cnt;
			int			li_row = 0;
			double		ld_notepercent = 0;

			int	li_cnt = 0;
			
			int	li_totalvalue1 = 0;
			int	li_totalvalue2 = 0;
			#endregion

			#region DB Open
			// The connection is opened only when closed, and the close near the end leaves it
			// closed after each call.
			if (oleDbConnection1.State == System.Data.ConnectionState.Closed) 
			{
				oleDbConnection1.Open();
			}		
			#endregion !! DB Open
			
			#region datawindow Reset

			this.dw_cashInList.Reset();
			this.dw_cashInGraph.Reset();
			this.dw_cashOutGraph.Reset();
			this.dw_cashOutList.Reset();

			labelCashIn.Text = "";
			labelCashOut.Text = "";

			#endregion

			#region CASH IN 
			{
			#region cashin data collect

			ls_query =	" select ";
			ls_query+=	"\t\tt2.treeName, sum(t1.noteValue) ";
			ls_query+=	"\tfrom ";
			ls_query+=	"\t\tnoteDetail t1, treeTable t2";
			ls_query+=	"\twhere ";
			ls_query+=	"\t\tt2.treeType = '수입' ";
			ls_query+=	"\t\tand t1.nodeID = t2.treeID ";
			ls_query+=	"\t\tand t1.paytype = 0 ";
			// OLE DB binds ? placeholders by position, so dateFrom must be added before dateTo;
			// the parameter names play no part in the match.
			ls_query+=	"\t\tand t1.noteDate + t1.noteDateDay between ? and ?";
			ls_query+=	"\tgroup by t2.treeName ";
			
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_query, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@dateFrom", is_dateFrom);
			oleDbCommand1.Parameters.AddWithValue("@dateTo", is_dateTo);
			System.Data.OleDb.OleDbDataReader myOleReader1 =oleDbCommand1.ExecuteReader();
			while(myOleReader1.Read()) 
			{							
				// InsertRow(0) appends a new row at the end of the DataWindow.
				li_row = this.dw_cashInList.InsertRow(0);
				this.dw_cashInList.SetItemString(li_row, "treeName",	myOleReader1.GetString(0));
				this.dw_cashInList.SetItemDouble(li_row, "notemoney",	myOleReader1.GetDouble(1));
			
				// The total is kept as an int, and Convert.ToInt32 rounds each sum to the nearest
				// integer, ties to even (12.5 becomes 12). A sum beyond the int range throws
				// OverflowException.
				li_totalvalue1 += System.Convert.ToInt32(myOleReader1.GetDouble(1));
			}

			myOleReader1.Close();
			oleDbCommand1.Dispose();
			
			if(this.dw_cashInList.RowCount > 0) 
			{
				// The descending sort puts the largest amounts first, so the graph loop below
				// takes the top ten.
				this.dw_cashInList.SetSort("notemoney d");
				this.dw_cashInList.Sort();
			}

			for(int li_cnt1=1; li_cnt1<this.dw_cashInList.RowCount+1; li_cnt1++) 
			{
				// Share is amount over the int total; for example 300 of a total of 1200 gives
				// 0.25.
				ld_notepercent = this.dw_cashInList.GetItemDouble(li_cnt1, "notemoney") / System.Convert.ToDouble(li_totalvalue1);
				this.dw_cashInList.SetItemDouble(li_cnt1, "notepercent", ld_notepercent);
			}
			
			li_cnt = 0;
			// Graph rows follow the sorted list. After the tenth row, if the list has more than
			// ten, one extra row gets the sum of all the rest. For 13 list rows the graph gets 11
			// rows, the last holding rows 11 to 13. With exactly 10 rows no extra row is added.
			for (int li_cnt2=1; li_cnt2<this.dw_cashInList.RowCount+1;li_cnt2++)
			{
				li_row = this.dw_cashInGraph.InsertRow(0);
				this.dw_cashInGraph.SetItemString(li_row, "title1",  this.dw_cashInList.GetItemString(li_cnt2, "treename") + " ");
				this.dw_cashInGraph.SetItemDouble(li_row, "data1", this.dw_cashInList.GetItemDouble(li_cnt2, "noteMoney"));

				li_cnt ++;

				if (li_cnt ==10 && this.dw_cashInList.RowCount > 10 ) 
				{
					li_row = this.dw_cashInGraph.InsertRow(0);
					// Here ld_notepercent is reused as a running sum of amounts, not a ratio.
					ld_notepercent = 0;
					for(int li_cnt3=li_cnt2+1; li_cnt3<this.dw_cashInList.RowCount+1; li_cnt3++) 
					{
						ld_notepercent +=this.dw_cashInList.GetItemDouble(li_cnt3, "notemoney");
					}
					this.dw_cashInGraph.SetItemString(li_row, "title1",  "[기타]");
					this.dw_cashInGraph.SetItemDouble(li_row, "data1", ld_notepercent);

					break;
				}
			}
			#endregion cashin data collect
			}
			#endregion CASH IN

			#region CASH OUT
			{
			#region cash out data collect
			// Same steps as the first side with the other tree type, filling the second list,
			// graph and total.
			ls_query =	" select ";
			ls_query+=	"\t\tt2.treeName, sum(t1.noteValue) ";
			ls_query+=	"\tfrom ";
			ls_query+=	"\t\tnoteDetail t1, treeTable t2";
			ls_query+=	"\twhere ";
			ls_query+=	"\t\tt2.treeType = '지출' ";
			ls_query+=	"\t\tand t1.nodeID = t2.treeID ";
			ls_query+=	"\t\tand t1.paytype = 0 ";
			ls_query+=	"\t\tand t1.noteDate + t1.noteDateDay between ? and ?";
			ls_query+=	"\tgroup by t2.treeName ";
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_query, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@dateFrom", is_dateFrom);
			oleDbCommand1.Parameters.AddWithValue("@dateTo", is_dateTo);
			System.Data.OleDb.OleDbDataReader myOleReader1 =oleDbCommand1.ExecuteReader();
			while(myOleReader1.Read()) 
			{							
				li_row = this.dw_cashOutList.InsertRow(0);
				this.dw_cashOutList.SetItemString(li_row, "treeName",	myOleReader1.GetString(0));
				this.dw_cashOutList.SetItemDouble(li_row, "notemoney",	myOleReader1.GetDouble(1));
				li_totalvalue2 += System.Convert.ToInt32(myOleReader1.GetDouble(1));
			}
			myOleReader1.Close();
			oleDbCommand1.Dispose();
			if(this.dw_cashOutList.RowCount > 0) 
			{
				this.dw_cashOutList.SetSort("notemoney d");
				this.dw_cashOutList.Sort();
			}
			for(int li_cnt4=1; li_cnt4<this.dw_cashOutList.RowCount+1; li_cnt4++) 
			{
				ld_notepercent = this.dw_cashOutList.GetItemDouble(li_cnt4, "notemoney") / System.Convert.ToDouble(li_totalvalue2);
				this.dw_cashOutList.SetItemDouble(li_cnt4, "notepercent", ld_notepercent);
			}
			
			li_cnt = 0;
			for(int li_cnt5=1; li_cnt5<this.dw_cashOutList.RowCount+1; li_cnt5++) 
			{
				li_row = this.dw_cashOutGraph.InsertRow(0);
				// Titles on this side also get a leading space, unlike the first graph.
				this.dw_cashOutGraph.SetItemString(li_row, "title1", " " + this.dw_cashOutList.GetItemString(li_cnt5, "treename") + " ");
				this.dw_cashOutGraph.SetItemDouble(li_row, "data1", this.dw_cashOutList.GetItemDouble(li_cnt5, "noteMoney"));
				
				li_cnt ++;

				if (li_cnt ==10 && this.dw_cashOutList.RowCount > 10 ) 
				{
					li_row = this.dw_cashOutGraph.InsertRow(0);
					ld_notepercent = 0;
					for(int li_cnt6=li_cnt5+1; li_cnt6<this.dw_cashOutList.RowCount+1; li_cnt6++) 
					{
						ld_notepercent +=this.dw_cashOutList.GetItemDouble(li_cnt6, "notemoney");
					}
					this.dw_cashOutGraph.SetItemString(li_row, "title1",  "[기타]");
					this.dw_cashOutGraph.SetItemDouble(li_row, "data1", ld_notepercent);
					break;
				}
			}
			#endregion cash out data collect
			}
			#endregion CASH OUT

			#region DB Close
			// The connection is closed before the fallback rows, which need no database access.
			oleDbConnection1.Close();
			#endregion

			#region exception
			// An empty graph gets one placeholder row with value 100, so the chart still has a
			// slice to draw.
			if (this.dw_cashInGraph.RowCount == 0) 
			{
				this.dw_cashInGraph.InsertRow(1);
				this.dw_cashInGraph.SetItemString(1, "title1", "자료없음");
				this.dw_cashInGraph.SetItemDouble(1, "data1", 100);
			}

			if (this.dw_cashOutGraph.RowCount == 0) 
			{
				this.dw_cashOutGraph.InsertRow(1);
				this.dw_cashOutGraph.SetItemString(1, "title1", "자료없음");
				this.dw_cashOutGraph.SetItemDouble(1, "data1", 100);
			}
			#endregion
			#region cash in and out sum data collect
			ls_cnt = "";
			
			// Format "n" adds group separators and decimals. Cutting the last three characters
			// drops the separator and two decimal digits, where the culture uses two. For example
			// 1234567 becomes "1,234,567.00", then "1,234,567".
			ls_cnt = li_totalvalue1.ToString("n");
			ls_cnt = ls_cnt.Substring(0,ls_cnt.Length-3);				
			labelCashIn.Text = ls_cnt;

			ls_cnt = li_totalvalue2.ToString("n");			
			ls_cnt = ls_cnt.Substring(0,ls_cnt.Length-3);			
			labelCashOut.Text = ls_cnt; 
			#endregion
		}
		#endregion

		/// <summary>
		/// This method has an empty body and changes no state.
		/// </summary>
		private void labelBankPrint_Click(object sender, System.EventArgs e)
		{
		
		}

	}
	#endregion
}
