/*
 * A borderless settings dialog that reads and writes dashboard options in the setup table of a Jet
 * database file beside the executable. Load positions the form near the cursor, reads
 * mainStatusType and fixStatusType into their radio-button pairs, and closes the connection. Each
 * of the three apply labels writes one column with an UPDATE and then closes the form, so only one
 * section is saved per opening. The settlement start day is not read from the database here:
 * setSettleDay selects it, and checkSave, getSettleDay, getMainStatusType and checkFixType expose
 * the results. Dragging works through the MouseDown/MouseMove pair, wired to both the form and its
 * title label.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

namespace mideNix
{
	/// <summary>
	/// Summary description for FormSetMainStatus.
	/// </summary>
	public class FormSetMainStatus : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelClose;
		/// <summary>
		/// Cursor position relative to the control that raised MouseDown, kept so dragging
		/// preserves the grab point.
		/// </summary>
		private System.Drawing.Point ipt_mousePoint;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.RadioButton radioButtonMainStatusType1;
		private System.Windows.Forms.Label labelApply;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Windows.Forms.RadioButton radioButtonMainStatusType2;
		/// <summary>
		/// True while Load sets the radio buttons, so the CheckedChanged handler can tell those
		/// changes from user clicks.
		/// </summary>
		private bool ib_load;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label labelApplyAsset;
		private System.Windows.Forms.RadioButton radioButtonFixedType1;
		private System.Windows.Forms.RadioButton radioButtonFixedType0;
		/// <summary>
		/// Set only by the start-day apply click and read through checkSave.
		/// </summary>
		private bool ib_saveChk;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label labelSetStartDay;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBoxDay;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label labelSettleDay;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormSetMainStatus()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The database file is looked up in the directory of the running executable.
			string actPath = Application.StartupPath;

			oleDbConnection1.ConnectionString ="Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;"+
				"Jet OLEDB:Database Locking Mode=1;Data Source=\"" +
				actPath + @"\lanrerelData.mdb" + "\";Mode=Share Deny None;" +
				"Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System " +
				"database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties" +
				"=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt " +
				"Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't " +
				"Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormSetMainStatus));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.labelClose = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.radioButtonMainStatusType1 = new System.Windows.Forms.RadioButton();
			this.radioButtonMainStatusType2 = new System.Windows.Forms.RadioButton();
			this.labelApply = new System.Windows.Forms.Label();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.labelApplyAsset = new System.Windows.Forms.Label();
			this.radioButtonFixedType0 = new System.Windows.Forms.RadioButton();
			this.radioButtonFixedType1 = new System.Windows.Forms.RadioButton();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.labelSetStartDay = new System.Windows.Forms.Label();
			this.comboBoxDay = new System.Windows.Forms.ComboBox();
			this.labelSettleDay = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.Color.Gainsboro;
			this.label1.Location = new System.Drawing.Point(9, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(122, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "메인현황판 환경설정";
			this.label1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormSetMainStatus_MouseMove);
			this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormSetMainStatus_MouseDown);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(16, 28);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(375, 55);
			this.label2.TabIndex = 1;
			this.label2.Text = "유리트에는 각 자료마다 내역 일자와 결제 일자가 있습니다. 신용 카드 사용시에 해당" +
				" 자료에 대해서 카드를 쓴 날짜와 통장에서 결제되는 날짜를 구분짓기 위해서이며 신용 " +
				"카드 외의 자료는 내역일과 결제일이 같습니다.";
			// 
			// labelClose
			// 
			this.labelClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelClose.Image = ((System.Drawing.Image)(resources.GetObject("labelClose.Image")));
			this.labelClose.Location = new System.Drawing.Point(431, 7);
			this.labelClose.Name = "labelClose";
			this.labelClose.Size = new System.Drawing.Size(13, 13);
			this.labelClose.TabIndex = 2;
			this.labelClose.Click += new System.EventHandler(this.labelClose_Click);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.White;
			this.label4.Location = new System.Drawing.Point(16, 94);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(375, 43);
			this.label4.TabIndex = 4;
			this.label4.Text = "메인현황판에서 통계시 특히 신용카드의 경우 카드를 쓴 것을 기준으로 통계를 원하시면" +
				" \'내역일\' 을, 카드 결제금을 기준으로 통계를 원하시면 \'결제일\' 을 선택하시면 됩" +
				"니다.";
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.White;
			this.label6.Location = new System.Drawing.Point(16, 148);
			this.label6.Name = "label6";
			this.label6.TabIndex = 6;
			this.label6.Text = "통계 기준 :";
			// 
			// radioButtonMainStatusType1
			// 
			this.radioButtonMainStatusType1.BackColor = System.Drawing.Color.White;
			this.radioButtonMainStatusType1.Checked = true;
			this.radioButtonMainStatusType1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.radioButtonMainStatusType1.Location = new System.Drawing.Point(89, 144);
			this.radioButtonMainStatusType1.Name = "radioButtonMainStatusType1";
			this.radioButtonMainStatusType1.Size = new System.Drawing.Size(75, 22);
			this.radioButtonMainStatusType1.TabIndex = 7;
			this.radioButtonMainStatusType1.TabStop = true;
			this.radioButtonMainStatusType1.Text = "내역일자";
			// 
			// radioButtonMainStatusType2
			// 
			this.radioButtonMainStatusType2.BackColor = System.Drawing.Color.White;
			this.radioButtonMainStatusType2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.radioButtonMainStatusType2.Location = new System.Drawing.Point(169, 144);
			this.radioButtonMainStatusType2.Name = "radioButtonMainStatusType2";
			this.radioButtonMainStatusType2.Size = new System.Drawing.Size(75, 22);
			this.radioButtonMainStatusType2.TabIndex = 8;
			this.radioButtonMainStatusType2.Text = "결제일자";
			this.radioButtonMainStatusType2.CheckedChanged += new System.EventHandler(this.radioButtonMainStatusType2_CheckedChanged);
			// 
			// labelApply
			// 
			this.labelApply.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelApply.Image = ((System.Drawing.Image)(resources.GetObject("labelApply.Image")));
			this.labelApply.Location = new System.Drawing.Point(308, 143);
			this.labelApply.Name = "labelApply";
			this.labelApply.Size = new System.Drawing.Size(65, 20);
			this.labelApply.TabIndex = 9;
			this.labelApply.Text = "적 용";
			this.labelApply.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelApply.Click += new System.EventHandler(this.labelApply_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.Add(this.radioButtonMainStatusType1);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.radioButtonMainStatusType2);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.labelApply);
			this.groupBox1.Location = new System.Drawing.Point(26, 49);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(401, 176);
			this.groupBox1.TabIndex = 10;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = " [이번 결산 월] 통계 기준";
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = System.Drawing.Color.Transparent;
			this.groupBox2.Controls.Add(this.labelApplyAsset);
			this.groupBox2.Controls.Add(this.radioButtonFixedType0);
			this.groupBox2.Controls.Add(this.radioButtonFixedType1);
			this.groupBox2.Location = new System.Drawing.Point(26, 238);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(401, 73);
			this.groupBox2.TabIndex = 11;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = " [총 자산] 계산 방식";
			// 
			// labelApplyAsset
			// 
			this.labelApplyAsset.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelApplyAsset.Image = ((System.Drawing.Image)(resources.GetObject("labelApplyAsset.Image")));
			this.labelApplyAsset.Location = new System.Drawing.Point(308, 40);
			this.labelApplyAsset.Name = "labelApplyAsset";
			this.labelApplyAsset.Size = new System.Drawing.Size(65, 20);
			this.labelApplyAsset.TabIndex = 10;
			this.labelApplyAsset.Text = "적 용";
			this.labelApplyAsset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelApplyAsset.Click += new System.EventHandler(this.labelApplyAsset_Click);
			// 
			// radioButtonFixedType0
			// 
			this.radioButtonFixedType0.Checked = true;
			this.radioButtonFixedType0.Location = new System.Drawing.Point(15, 21);
			this.radioButtonFixedType0.Name = "radioButtonFixedType0";
			this.radioButtonFixedType0.Size = new System.Drawing.Size(283, 24);
			this.radioButtonFixedType0.TabIndex = 1;
			this.radioButtonFixedType0.TabStop = true;
			this.radioButtonFixedType0.Text = "달력에서 선택한 날짜 기준으로 총자산 계산";
			// 
			// radioButtonFixedType1
			// 
			this.radioButtonFixedType1.Location = new System.Drawing.Point(15, 42);
			this.radioButtonFixedType1.Name = "radioButtonFixedType1";
			this.radioButtonFixedType1.Size = new System.Drawing.Size(238, 24);
			this.radioButtonFixedType1.TabIndex = 0;
			this.radioButtonFixedType1.Text = "항상 오늘 기준으로 총자산 계산";
			// 
			// groupBox3
			// 
			this.groupBox3.BackColor = System.Drawing.Color.Transparent;
			this.groupBox3.Controls.Add(this.labelSetStartDay);
			this.groupBox3.Controls.Add(this.comboBoxDay);
			this.groupBox3.Controls.Add(this.labelSettleDay);
			this.groupBox3.Controls.Add(this.label5);
			this.groupBox3.Controls.Add(this.label3);
			this.groupBox3.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.groupBox3.Location = new System.Drawing.Point(26, 324);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(401, 74);
			this.groupBox3.TabIndex = 12;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = " [결산 시작 일자] 설정";
			// 
			// labelSetStartDay
			// 
			this.labelSetStartDay.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSetStartDay.Image = ((System.Drawing.Image)(resources.GetObject("labelSetStartDay.Image")));
			this.labelSetStartDay.Location = new System.Drawing.Point(308, 44);
			this.labelSetStartDay.Name = "labelSetStartDay";
			this.labelSetStartDay.Size = new System.Drawing.Size(65, 20);
			this.labelSetStartDay.TabIndex = 10;
			this.labelSetStartDay.Text = "적 용";
			this.labelSetStartDay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSetStartDay.Click += new System.EventHandler(this.labelSetStartDay_Click);
			// 
			// comboBoxDay
			// 
			this.comboBoxDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDay.Items.AddRange(new object[] {
															 "1 일",
															 "2 일",
															 "3 일",
															 "4 일",
															 "5 일",
															 "6 일",
															 "7 일",
															 "8 일",
															 "9 일",
															 "10 일",
															 "11 일",
															 "12 일",
															 "13 일",
															 "14 일",
															 "15 일",
															 "16 일",
															 "17 일",
															 "18 일",
															 "19 일",
															 "20 일",
															 "21 일",
															 "22 일",
															 "23 일",
															 "24 일",
															 "25 일",
															 "26 일",
															 "27 일",
															 "28 일",
															 "29 일",
															 "30 일",
															 "31 일",
															 "말일"});
			this.comboBoxDay.Location = new System.Drawing.Point(72, 44);
			this.comboBoxDay.MaxDropDownItems = 15;
			this.comboBoxDay.Name = "comboBoxDay";
			this.comboBoxDay.Size = new System.Drawing.Size(54, 20);
			this.comboBoxDay.TabIndex = 11;
			this.comboBoxDay.SelectedIndexChanged += new System.EventHandler(this.comboBoxDay_SelectedIndexChanged);
			// 
			// labelSettleDay
			// 
			this.labelSettleDay.BackColor = System.Drawing.Color.Transparent;
			this.labelSettleDay.Location = new System.Drawing.Point(130, 48);
			this.labelSettleDay.Name = "labelSettleDay";
			this.labelSettleDay.Size = new System.Drawing.Size(181, 16);
			this.labelSettleDay.TabIndex = 13;
			this.labelSettleDay.Text = "저번달 00 일 ~ 이번달 00 일";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.White;
			this.label5.Location = new System.Drawing.Point(15, 47);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(107, 16);
			this.label5.TabIndex = 12;
			this.label5.Text = "시작일 :";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.White;
			this.label3.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label3.Location = new System.Drawing.Point(15, 25);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(375, 16);
			this.label3.TabIndex = 10;
			this.label3.Text = "결산 시작 일자에 맞춰서 한달 동안의 결산 기간이 정해집니다.";
			// 
			// FormSetMainStatus
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(450, 410);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.labelClose);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.groupBox3);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormSetMainStatus";
			this.ShowInTaskbar = false;
			this.Text = "FormSetMainStatus";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormSetMainStatus_MouseDown);
			this.Load += new System.EventHandler(this.FormSetMainStatus_Load);
			this.Activated += new System.EventHandler(this.FormSetMainStatus_Activated);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormSetMainStatus_MouseMove);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void labelClose_Click(object sender, System.EventArgs e)
		{
			Close();	
		}

		private void FormSetMainStatus_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ipt_mousePoint = new Point(e.X, e.Y);
		}

		private void FormSetMainStatus_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{    			
				// Screen cursor minus the grab offset gives the form's new top-left; a grab at
				// (30,10) with the cursor at (500,300) moves the form to (470,290).
				int ii_tmpX = Control.MousePosition.X - ipt_mousePoint.X;
				int ii_tmpY = Control.MousePosition.Y - ipt_mousePoint.Y;

				SetDesktopLocation(ii_tmpX, ii_tmpY);
			}
		}

		private void FormSetMainStatus_Load(object sender, System.EventArgs e)
		{
			// The form opens 20 px right of and 200 px above the cursor; with width 450, a 1280 px
			// working area and the cursor at x 1000, 1020+450 exceeds 1280, so x becomes 820.
			int ii_tmpX = Control.MousePosition.X+20;
			string ls_sql = "";

			if( ii_tmpX+this.Width > Screen.PrimaryScreen.WorkingArea.Width )
				ii_tmpX = Screen.PrimaryScreen.WorkingArea.Width - this.Width - 10;			

			SetDesktopLocation(ii_tmpX, Control.MousePosition.Y-200);     

			// A State of 0 is ConnectionState.Closed, so the connection is opened only when it is
			// not already open.
			if((int) oleDbConnection1.State == 0)
				oleDbConnection1.Open();

			ls_sql = " select ";
			ls_sql +="		mainStatusType ";
			ls_sql +="	from ";
			ls_sql +="		lanrerelSetupTable ";

			oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);

			ib_load = true;
			// ExecuteScalar returns the first column of the first row; a value other than "0" or
			// "1" leaves the designer default, where the first button is checked.
			if( oleDbCommand1.ExecuteScalar().ToString() == "0" )
				radioButtonMainStatusType1.Checked = true;
			else if( oleDbCommand1.ExecuteScalar().ToString() == "1") 
				radioButtonMainStatusType2.Checked = true;
			ib_load = false;

			oleDbCommand1.Dispose();

			//===================================================

			ls_sql = " select ";
			ls_sql +="		fixStatusType ";
			ls_sql +="	from ";
			ls_sql +="		lanrerelSetupTable ";

			oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);

			ib_load = true;
			if( oleDbCommand1.ExecuteScalar().ToString() == "0" )
				radioButtonFixedType0.Checked = true;
			else if( oleDbCommand1.ExecuteScalar().ToString() == "1") 
				radioButtonFixedType1.Checked = true;
			ib_load = false;

			oleDbCommand1.Dispose();

			oleDbConnection1.Close();

			comboBoxDay.Focus();
		}



		/// <summary>
		/// Uses the stored encoding: 0 for the detail-date basis, 1 for the settlement-date basis.
		/// </summary>
		public int getMainStatusType()
		{
			if( radioButtonMainStatusType1.Checked )
				return 0;
			else
				return 1;
		}

		private void radioButtonMainStatusType2_CheckedChanged(object sender, System.EventArgs e)
		{
			if (ib_load == true)
				return;
		}

		/// <summary>
		/// Writes only the statistics basis and closes the form, so changes in the other sections
		/// are not saved by this click.
		/// </summary>
		private void labelApply_Click(object sender, System.EventArgs e)
		{
			string ls_sql = "";

			if((int) oleDbConnection1.State == 0)
				oleDbConnection1.Open();

			ls_sql = " update ";
			ls_sql +="		lanrerelSetupTable ";
			ls_sql +="	set ";
			
			// These updates have no WHERE, so every row of lanrerelSetupTable is changed; the
			// settings table is read as one row.
			if( radioButtonMainStatusType1.Checked )
				ls_sql +="		mainStatusType = 0";
			else
				ls_sql +="		mainStatusType = 1";

			oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			oleDbConnection1.Close();

			Close();
		}

		private void labelApplyAsset_Click(object sender, System.EventArgs e)
		{
			string ls_sql = "";

			if((int) oleDbConnection1.State == 0)
				oleDbConnection1.Open();

			ls_sql = " update ";
			ls_sql +="		lanrerelSetupTable ";
			ls_sql +="	set ";
			
			// Same 0/1 encoding that Load reads back into radioButtonFixedType0 and
			// radioButtonFixedType1.
			if( radioButtonFixedType0.Checked )
				ls_sql +="		fixStatusType = 0";
			else
				ls_sql +="		fixStatusType = 1";

			oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			oleDbConnection1.Close();

			Close();
		}

		public int checkFixType()
		{
			if( radioButtonFixedType0.Checked )
				return 0;
			else
				return 1;
		}

		private void labelSetStartDay_Click(object sender, System.EventArgs e)
		{
			// Set before the update runs, so checkSave reports true once this handler has started.
			ib_saveChk = true;
			string ls_sql = " update ";
			ls_sql +="		lanrerelSetUpTable ";
			ls_sql +="	set ";
			// Combo index 0..31 is stored as 1..32, so the last item, the month's last day, is
			// stored as 32.
			ls_sql +="		settleStartDay = " + (comboBoxDay.SelectedIndex+1).ToString();

			oleDbConnection1.Open();
			oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			Close();
		}

		public bool checkSave() 
		{
			return ib_saveChk;
		}

		/// <summary>
		/// Same 1-based mapping as the stored value: 32 stands for the last day, and 0 results when
		/// nothing is selected.
		/// </summary>
		public int getSettleDay()
		{
			return comboBoxDay.SelectedIndex+1;
		}

		public void setSettleDay( int ai_day )
		{
			// Inverse of getSettleDay: day 1..32 selects index 0..31; changing the index also
			// raises SelectedIndexChanged, which refreshes the period label.
			comboBoxDay.SelectedIndex = ai_day-1;
		}

		private void comboBoxDay_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			makeSettleLabel();
		}

		private void makeSettleLabel()
		{
			// Day 1 covers the whole current month. Days 2..15 run from this month's day to next
			// month's day minus one; for example, 10 shows this month 10 to next month 9. Days
			// 16..31 run from last month's day, so 25 shows last month 25 to this month 24. Day 32
			// means the last day.
			int current_day = comboBoxDay.SelectedIndex+1;
			if( current_day == 1 )
			{
				labelSettleDay.Text = "이번달 1 일 ~ 이번달 말일";
			}
			else if( current_day < 16 )
			{
				labelSettleDay.Text = "이번달 " + current_day.ToString() + " 일 ~ 다음달 " + (current_day-1).ToString() + " 일";
			}
			else if( current_day < 32 )
			{
				labelSettleDay.Text = "지난달 " + current_day.ToString() + " 일 ~ 이번달 " + (current_day-1).ToString() + " 일";
			}
			else
			{
				labelSettleDay.Text = "지난달 말일 ~ 이번달 말일-1";
			}

		}

		/// <summary>
		/// Focus is returned to the day combo each time the form becomes active.
		/// </summary>
		private void FormSetMainStatus_Activated(object sender, System.EventArgs e)
		{
			comboBoxDay.Focus();			
		}
	}
}
