/*
 * Shows, for one chosen year, a twelve-month chart of expense totals, income totals and their
 * difference, read from an Access database through Jet OLE DB into a one-row Sybase DataWindow.
 * Each month's range starts on a chosen start day and runs to the day before it in the next month.
 * Any change to the year or start-day combo box reruns readData, including changes made by the
 * constructor and setMonth. readData resets the row, and readYear then queries and fills it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace mideNix
{
	public class uc_pureIncomeMonthly : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.PictureBox pictureBoxBg;
		private int	ii_type;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private Sybase.DataWindow.DataWindowControl dw_graph;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxMonth;
		private System.Windows.Forms.ComboBox comboBoxYear;
		private System.Windows.Forms.Label labelBankPrint;

		private System.ComponentModel.Container components = null;

        public uc_pureIncomeMonthly()
		{
			InitializeComponent();

			string as_path = Application.StartupPath;
			// The database file is expected beside the executable; the connection stays closed
			// until readYear opens it.
			oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + as_path + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			// Replaces the designer's fixed library path so the DataWindow object loads from the
			// startup folder.
			dw_graph.LibraryList = as_path + "\\yuritdw.pbl";
			dw_graph.DataWindowObject = "dw_pure_income_monthly";
			dw_graph.SetRedrawOn();

			comboBoxYear.Items.Clear();
			// Item index equals year minus 2000, which readYear reverses with SelectedIndex +
			// 2000; a current year outside 2000–2100 makes the selection below throw.
			for(int i=2000; i <2101;i++)
			{
				comboBoxYear.Items.Add(" " + i.ToString() + " 년");
			}
			// Changing the selection raises comboBoxYear_SelectedIndexChanged_1, so data loads
			// here before any start day is chosen.
			comboBoxYear.SelectedIndex = System.DateTime.Now.Year - 2000;
		}

		public void setMonth(string as_day)
		{
			int	li_day;

			// Takes the two characters at offset 6 as a day number; "15" there gives 15, selects
			// index 14 (start day 15) and, through the month combo's change event, reloads the
			// chart.
			li_day = Convert.ToInt32(as_day.Substring(6,2));

			comboBoxMonth.SelectedIndex = li_day - 1;
		}		


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(mideNix.uc_pureIncomeMonthly));
            this.dw_graph = new Sybase.DataWindow.DataWindowControl();
            this.pictureBoxBg = new System.Windows.Forms.PictureBox();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxMonth = new System.Windows.Forms.ComboBox();
            this.comboBoxYear = new System.Windows.Forms.ComboBox();
            this.labelBankPrint = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dw_graph
            // 
            this.dw_graph.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
            this.dw_graph.DataWindowObject = "dw_pure_income_monthly";
            this.dw_graph.LibraryList = "E:\\Project\\obsatec 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
            this.dw_graph.Location = new System.Drawing.Point(0, 0);
            this.dw_graph.Name = "dw_graph";
            this.dw_graph.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
            this.dw_graph.Size = new System.Drawing.Size(798, 499);
            this.dw_graph.TabIndex = 99;
            this.dw_graph.Text = "dataWindowControl1";
            // 
            // pictureBoxBg
            // 
            this.pictureBoxBg.AccessibleDescription = "";
            this.pictureBoxBg.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxBg.BackgroundImage")));
            this.pictureBoxBg.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxBg.Name = "pictureBoxBg";
            this.pictureBoxBg.Size = new System.Drawing.Size(820, 550);
            this.pictureBoxBg.TabIndex = 100;
            this.pictureBoxBg.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.dw_graph);
            this.panel1.Location = new System.Drawing.Point(11, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(798, 499);
            this.panel1.TabIndex = 103;
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(680, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(126, 22);
            this.label1.TabIndex = 104;
            this.label1.Text = "순이익 = 수입 - 지출";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxMonth
            // 
            this.comboBoxMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMonth.Items.AddRange(new object[] {
            " 이번달 1 일 ~ 매달 말일 기준",
            " 이번달 2 일 ~ 다음달 1 일 기준",
            " 이번달 3 일 ~ 다음달 2 일 기준",
            " 이번달 4 일 ~ 다음달 3 일 기준",
            " 이번달 5 일 ~ 다음달 4 일 기준",
            " 이번달 6 일 ~ 다음달 5 일 기준",
            " 이번달 7 일 ~ 다음달 6 일 기준",
            " 이번달 8 일 ~ 다음달 7 일 기준",
            " 이번달 9 일 ~ 다음달 8 일 기준",
            " 이번달 10 일 ~ 다음달 9 일 기준",
            " 이번달 11 일 ~ 다음달 10 일 기준",
            " 이번달 12 일 ~ 다음달 11 일 기준",
            " 이번달 13 일 ~ 다음달 12 일 기준",
            " 이번달 14 일 ~ 다음달 13 일 기준",
            " 이번달 15 일 ~ 다음달 14 일 기준",
            " 이번달 16 일 ~ 다음달 15 일 기준",
            " 이번달 17 일 ~ 다음달 16 일 기준",
            " 이번달 18 일 ~ 다음달 17 일 기준",
            " 이번달 19 일 ~ 다음달 18 일 기준",
            " 이번달 20 일 ~ 다음달 19 일 기준",
            " 이번달 21 일 ~ 다음달 20 일 기준",
            " 이번달 22 일 ~ 다음달 21 일 기준",
            " 이번달 23 일 ~ 다음달 22 일 기준",
            " 이번달 24 일 ~ 다음달 23 일 기준",
            " 이번달 25 일 ~ 다음달 24 일 기준",
            " 이번달 26 일 ~ 다음달 25 일 기준",
            " 이번달 27 일 ~ 다음달 26 일 기준",
            " 이번달 28 일 ~ 다음달 27 일 기준",
            " 이번달 29 일 ~ 다음달 28 일 기준",
            " 이번달 30 일 ~ 다음달 29 일 기준",
            " 이번달 31 일 ~ 다음달 30 일 기준",
            " 이번달 말일 ~ 다음달 말일 - 1 일"});
            this.comboBoxMonth.Location = new System.Drawing.Point(97, 12);
            this.comboBoxMonth.Name = "comboBoxMonth";
            this.comboBoxMonth.Size = new System.Drawing.Size(227, 20);
            this.comboBoxMonth.TabIndex = 106;
            this.comboBoxMonth.SelectedIndexChanged += new System.EventHandler(this.comboBoxMonth_SelectedIndexChanged_1);
            // 
            // comboBoxYear
            // 
            this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxYear.Items.AddRange(new object[] {
            "2000 년"});
            this.comboBoxYear.Location = new System.Drawing.Point(14, 12);
            this.comboBoxYear.Name = "comboBoxYear";
            this.comboBoxYear.Size = new System.Drawing.Size(78, 20);
            this.comboBoxYear.TabIndex = 105;
            this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged_1);
            // 
            // labelBankPrint
            // 
            this.labelBankPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelBankPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelBankPrint.Image")));
            this.labelBankPrint.Location = new System.Drawing.Point(328, 12);
            this.labelBankPrint.Name = "labelBankPrint";
            this.labelBankPrint.Size = new System.Drawing.Size(76, 20);
            this.labelBankPrint.TabIndex = 107;
            this.labelBankPrint.Text = "프 린 트";
            this.labelBankPrint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelBankPrint.Click += new System.EventHandler(this.labelBankPrint_Click);
            // 
            // uc_pureIncomeMonthly
            // 
            this.Controls.Add(this.labelBankPrint);
            this.Controls.Add(this.comboBoxMonth);
            this.Controls.Add(this.comboBoxYear);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pictureBoxBg);
            this.Name = "uc_pureIncomeMonthly";
            this.Size = new System.Drawing.Size(820, 550);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Redraw is suspended while readYear writes every column of the single inserted row, then
		/// switched back on and the control repainted once.
		/// </summary>
		public void readData()
		{
			dw_graph.SetRedrawOff();
			dw_graph.Reset();
			dw_graph.InsertRow(1);

			readYear();

			dw_graph.SetRedrawOn();
			dw_graph.Invalidate(false);
			dw_graph.Refresh();
		}

		private void readYear()
		{
			string	ls_sql = "";
			string	ls_value;
			double	ld_total;
			string	ls_from;
			string	ls_to;
			string	ls_month;
			int		li_year;
			int		li_month;
			int		li_month2;
			int		li_day2;
			double	ld_maxTotal = 0;

			// li_month is the start day (1–31), or 32 for the last-day option; with no item
			// selected it is 0.
			li_year = comboBoxYear.SelectedIndex + 2000;
			li_month = comboBoxMonth.SelectedIndex + 1;
			li_month2 = li_month + 1;

			// Opened once for all 24 queries and closed at the end of readYear.
			if(oleDbConnection1.State == ConnectionState.Closed) oleDbConnection1.Open();
			for(int i=1; i<13; i++)
			{
				ls_month = i.ToString();
				if(ls_month.Length == 1) ls_month = "0" + ls_month;

				// From is yyyy + MM + two-digit start day, so start day 5 in month 3 gives year +
				// "0305".
				if(li_month < 10)
				{
					ls_from = li_year.ToString() + ls_month + "0" +  li_month.ToString();
				}
				else if(li_month < 32)
				{
					ls_from = li_year.ToString() + ls_month + li_month.ToString();
				}
				else
				{
					// Last-day option: starts on the last day of month i, e.g. "0131" for January.
					ls_from = li_year.ToString() + ls_month + System.DateTime.DaysInMonth(li_year, i).ToString();
				}
				// December's range ends in January, so the year is bumped here and decremented
				// again before the income loop.
				if(i==12)
				{
					li_year += 1;
					li_month2 = 1;
				}
				else
				{
					li_month2 = i + 1;
				}
				if(li_month < 32)
				{
					// The range ends the day before the start day in the next month; start day 5
					// in month 3 ends at "0404". Start day 1 gives day "00", which as text sorts
					// after every day of month i and before day 01 of the next month, so the whole
					// month i is covered.
					li_day2 = li_month - 1;
				}
				else
				{
					// For the last-day option, January runs from "0131" to "0227" when February
					// has 28 days.
					li_day2 = System.DateTime.DaysInMonth(li_year, li_month2) - 1;
				}
				// Only reachable when no start day is selected (li_month 0).
				if(li_day2 == -1) li_day2 = 0;
				// A start day past the end of the next month would give a day that doesn't exist.
				// That case falls back to the last day of the next month.
				if(System.DateTime.DaysInMonth(li_year, li_month2) < li_day2) li_day2 = System.DateTime.DaysInMonth(li_year, li_month2);
				if(li_month2 < 10)
				{
					if(li_day2 < 10)
					{
						ls_to	= li_year.ToString() + "0" +  li_month2.ToString() + "0" +  li_day2.ToString();
					}
					else
					{
						ls_to	= li_year.ToString() + "0" +  li_month2.ToString() + li_day2.ToString();
					}
				}
				else
				{
					if(li_day2 < 10)
					{
						ls_to	= li_year.ToString() + li_month2.ToString() + "0" +  li_day2.ToString();
					}
					else
					{
						ls_to	= li_year.ToString() + li_month2.ToString() + li_day2.ToString();
					}
				}

				ls_sql = " select ";
				ls_sql = ls_sql +"		sum(t1.noteValue) ";
				ls_sql = ls_sql +"	from ";
				ls_sql = ls_sql +"		noteDetail t1, treeTable t2";
				ls_sql = ls_sql +"	where ";
				ls_sql = ls_sql +"		t2.treeType = '지출' ";
				ls_sql = ls_sql +"		and t1.nodeID = t2.treeID ";
				// The date is compared as text, so it only works because both bounds are
				// zero-padded yyyyMMdd like the concatenated columns.
				ls_sql = ls_sql +"		and t1.noteDate + t1.noteDateDay between '" + ls_from + "' and '" + ls_to + "'";
					
				oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
				try
				{
					ld_total = Convert.ToDouble(oleDbCommand1.ExecuteScalar().ToString());
				}
				catch (Exception)
				{
					ld_total = 0;
				}
				oleDbCommand1.Dispose();
				// Expense totals go into the bank1–bank12 columns.
				dw_graph.SetItemDouble(1, "bank" + i.ToString(), ld_total);
				// The running maximum covers expense and income alike, so both series share one
				// scale.
				if(ld_maxTotal < ld_total) ld_maxTotal = ld_total;
			}

			// Undoes the December bump so the income loop covers the same ranges.
			li_year -= 1;
			// cash
			for(int i=1; i<13; i++)
			{
				ls_month = i.ToString();
				if(ls_month.Length == 1) ls_month = "0" + ls_month;

				if(li_month < 10)
				{
					ls_from = li_year.ToString() + ls_month + "0" +  li_month.ToString();
				}
				else if(li_month < 32)
				{
					ls_from = li_year.ToString() + ls_month + li_month.ToString();
				}
				else
				{
					ls_from = li_year.ToString() + ls_month + System.DateTime.DaysInMonth(li_year, i).ToString();
				}
				if(i==12)
				{
					li_year += 1;
					li_month2 = 1;
				}
				else
				{
					li_month2 = i + 1;
				}
				if(li_month < 32)
				{
					li_day2 = li_month - 1;
				}
				else
				{
					li_day2 = System.DateTime.DaysInMonth(li_year, li_month2) - 1;
				}
				if(li_day2 < 0) li_day2 = 0;
				if(System.DateTime.DaysInMonth(li_year, li_month2) < li_day2) li_day2 = System.DateTime.DaysInMonth(li_year, li_month2);
				if(li_month2 < 10)
				{
					if(li_day2 < 10)
					{
						ls_to	= li_year.ToString() + "0" +  li_month2.ToString() + "0" +  li_day2.ToString();
					}
					else
					{
						ls_to	= li_year.ToString() + "0" +  li_month2.ToString() + li_day2.ToString();
					}
				}
				else
				{
					if(li_day2 < 10)
					{
						ls_to	= li_year.ToString() + li_month2.ToString() + "0" +  li_day2.ToString();
					}
					else
					{
						ls_to	= li_year.ToString() + li_month2.ToString() + li_day2.ToString();
					}
				}

				ls_sql = " select ";
				ls_sql = ls_sql +"		sum(t1.noteValue) ";
				ls_sql = ls_sql +"	from ";
				ls_sql = ls_sql +"		noteDetail t1, treeTable t2";
				ls_sql = ls_sql +"	where ";
				ls_sql = ls_sql +"		t2.treeType = '수입' ";
				ls_sql = ls_sql +"		and t1.nodeID = t2.treeID ";
				ls_sql = ls_sql +"		and t1.noteDate + t1.noteDateDay between '" + ls_from + "' and '" + ls_to + "'";
					
				oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
				try
				{
					ld_total = Convert.ToDouble(oleDbCommand1.ExecuteScalar().ToString());
				}
				catch (Exception)
				{
					ld_total = 0;
				}
				oleDbCommand1.Dispose();
				// Income totals go into cash1–cash12.
				dw_graph.SetItemDouble(1, "cash" + i.ToString(), ld_total);
				if(ld_maxTotal < ld_total) ld_maxTotal = ld_total;
			}

			// save
			for(int i=1; i<13; i++)
			{
				// Net income per month is income minus expense, read back from the row just
				// filled.
				dw_graph.SetItemDouble(1, "save" + i.ToString(), dw_graph.GetItemDouble(1, "cash" + i.ToString()) - dw_graph.GetItemDouble(1, "bank" + i.ToString()));
			}


			// Keeps maxtotal and the step labels nonzero when the year has no data.
			if(ld_maxTotal == 0) ld_maxTotal = 1;
			
			dw_graph.SetItemDouble(1, "maxtotal", ld_maxTotal);
			for(int i=1; i<7; i++)
			{
				// Labels step1 to step6 run from the maximum down to one sixth of it; a maximum of
				// 1200 gives 1,200, 1,000, 800, 600, 400 and 200.
				ld_total = ld_maxTotal * (7 - i)/6;
				ls_value = ld_total.ToString("n");
				// Drops the decimal separator and two decimals that the "n" format adds in the
				// usual culture settings.
				ls_value = ls_value.Substring(0, ls_value.Length - 3);
				dw_graph.Modify("step" + i.ToString() + ".text = '" + ls_value + "'");
			}

			oleDbConnection1.Close();
		}

		private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		private void comboBoxMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		private void comboBoxYear_SelectedIndexChanged_1(object sender, System.EventArgs e)
		{
			this.readData();
		}

		/// <summary>
		/// Each start-day change rebuilds the whole year's chart.
		/// </summary>
		private void comboBoxMonth_SelectedIndexChanged_1(object sender, System.EventArgs e)
		{
			this.readData();
		}

		private void labelBankPrint_Click(object sender, System.EventArgs e)
		{
			// Prints the chart through the DataWindow's own print dialog.
			dw_graph.PrintDialog();
		}
	}
}
