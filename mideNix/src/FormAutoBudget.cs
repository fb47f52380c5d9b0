/*
 * Builds one month's budget from a local Jet database and saves it by category. The full
 * constructor turns a year, a month and a start-day string into two yyyyMMdd text windows, the
 * current one and the one before it, and puts them in the captions. On Load, loadStatus, loadFixed
 * and loadBudget run in that order. Each opens the shared oleDbConnection1 if it is closed, reuses
 * oleDbCommand1 for every query and closes the connection when done. The user edits amounts or
 * percentages and may add the scheduled fixed amounts once. labelSave_Click then writes leaf rows,
 * then rolled-up parent rows, into one month column of budgetList, and closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace mideNix
{
	/// <summary>
	/// Form for automatic budget generation from fixed spending and last month's records.
	/// Uses OleDB SQL for database operations.
	/// </summary>
	public class FormAutoBudget : Form
	{
		//year, month
		private int ii_year = 0, ii_month = 0; 
		/// <summary>
		/// The current window's bounds as yyyyMMdd text. Queries compare them with `between`
		/// against concatenated date columns, so the order is string order, not calendar order.
		/// </summary>
		private string is_dateFrom = "", is_dateTo = "";
		/// <summary>
		/// The same kind of window, shifted back one month. It feeds the previous-period totals and
		/// the "recorded amounts" budget source.
		/// </summary>
		private string is_datePrevFrom = "", is_datePrevTo = "";

		private PictureBox pictureBoxBg;
		private PictureBox pictureBoxClose;
		private Label labelTitle;
		private Label label1;
		private Label label5;
		private Label label6;
		private Label label7;
		private Sybase.DataWindow.DataWindowControl dw_fixed;
		private Label label2;
		private Label label10;
		private Label labelApplyFixedToBudget;
		private RadioButton radioButtonPrevBudget;
		private RadioButton radioButtonPrevNote;
		private Sybase.DataWindow.DataWindowControl dw_budget;
		private Label labelPrevIncome;
		private Label labelPrevOutput;
		private Label labelPrevFixed;
		private Label labelPrevCard;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// Cursor offset inside the pressed control, saved on mouse-down so dragging keeps that
		/// point under the cursor.
		/// </summary>
		private Point ipt_mousePoint = new Point(0, 0);
		private Point ipt_mousePoint2 = new Point(0, 0);
		private int ii_row = 0;
		/// <summary>
		/// ib_fixedApplied blocks the fixed amounts from being added to the grid twice. Reloading,
		/// switching source or resetting clears it.
		/// </summary>
		private bool ib_start = false, ib_fixedApplied = false;
		private int ii_width = 0;
		/// <summary>
		/// Set only after a successful save. The caller reads it through checkSave.
		/// </summary>
		private bool ib_save = false;

		private GroupBox groupBoxFixed;
		private GroupBox groupBoxBudget;
		private GroupBox groupBoxPrevStatus;
		private Label labelResetBudget;
		private Label labelPrevBudgetIncome;
		private Label labelPrevBudgetOutput;
		private Label label11;
		private Label label12;
		private Label label3;
		private Label labelSave;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Sets up only the connection and the DataWindow libraries. The year, month and
		/// date-window fields keep their initial values, and the captions keep their designer text.
		/// </summary>
		public FormAutoBudget()
		{
			InitializeComponent();

			string s_dir = Application.StartupPath;
			// The database file is expected in the application's startup folder, next to the
			// executable.
			oleDbConnection1.ConnectionString = @"Provider=""Microsoft.Jet.OLEDB.4.0"";Data Source=""" + s_dir + @"\lanrerelData.mdb"";User ID=Admin";
			
			// Points both DataWindows at the library in the startup folder. This replaces the
			// absolute path set in InitializeComponent.
			dw_budget.LibraryList = s_dir + @"\yuritdw.pbl";
			dw_budget.DataWindowObject = "dw_budget_calcul";

			dw_fixed.LibraryList = s_dir + @"\yuritdw.pbl";
			dw_fixed.DataWindowObject = "dw_budget_fixed";

			// Turns on redrawing for both DataWindows.
			dw_budget.SetRedrawOn();
			dw_fixed.SetRedrawOn();
		}

		/// <summary>
		/// as_start must hold the start day at character positions 6–7, as in a yyyyMMdd string.
		/// For example, "20080825" gives 25. A string shorter than 8 characters makes Substring
		/// throw.
		/// </summary>
		public FormAutoBudget(int ai_year, int ai_month, string as_start)
		{
			InitializeComponent();

			string s_dir = Application.StartupPath;
			oleDbConnection1.ConnectionString = @"Provider=""Microsoft.Jet.OLEDB.4.0"";Data Source=""" + s_dir + 
				@"\lanrerelData.mdb"";User ID=Admin";			

			dw_budget.LibraryList = s_dir + @"\yuritdw.pbl";
			dw_budget.DataWindowObject = "dw_budget_calcul";

			dw_fixed.LibraryList = s_dir + @"\yuritdw.pbl";
			dw_fixed.DataWindowObject = "dw_budget_fixed";			

			ii_year = ai_year;
			ii_month = ai_month;

			// The month after the budget month, with year rollover: month 12 of 2008 becomes month
			// 1 of 2009.
			int ii_nMonth = ii_month + 1;
			int ii_nYear = ii_year;
			if (ii_nMonth == 13) { ii_nMonth = 1; ii_nYear++; }

			// The month before the budget month: month 1 of 2008 becomes month 12 of 2007.
			int ii_pMonth = ii_month - 1;
			int ii_pYear = ii_year;
			if (ii_pMonth == 0) { ii_pMonth = 12; ii_pYear--; }	
			
			// The window ends the day before the start day. Start day 1 gives 0, which is replaced
			// by 31 to mean the end of the month.
			int ii_start = Convert.ToInt32(as_start.Substring(6, 2));
			int ii_end = ii_start - 1;
			if (ii_end == 0) { ii_end = 31; }
			
			// There are three window shapes. Start day 1 covers the calendar month. Start day 16
			// or later runs from the previous month into this month. Days 2–15 run from this month
			// into the next. For August 2008: start 1 gives 20080801–20080831, start 25 gives
			// 20080725–20080824, and start 10 gives 20080810–20080909.
			if (ii_start == 1)
			{
				is_dateFrom = ii_year.ToString() + ii_month.ToString(); 
				// A single-digit month gives a 5-character string, such as "20088", so it is
				// rebuilt with a zero as "200808". Two-digit months already give 6 characters.
				if (is_dateFrom.Length == 5) { is_dateFrom = ii_year.ToString() + "0" + ii_month.ToString(); }
				is_dateFrom = is_dateFrom + "01";
				
				is_dateTo = ii_year.ToString() + ii_month.ToString();
				if (is_dateTo.Length == 5) { is_dateTo = ii_year.ToString() + "0" + ii_month.ToString(); }
				// "31" is appended even for shorter months. As text, "20080631" sorts above every
				// real June date, so `between` still takes in the whole month.
				is_dateTo = is_dateTo + "31";
			}
			else if (ii_start >= 16)
			{
				is_dateFrom = ii_pYear.ToString() + ii_pMonth.ToString(); 
				if (is_dateFrom.Length == 5) { is_dateFrom = ii_pYear.ToString() + "0" + ii_pMonth.ToString(); }
				if (ii_start < 10) { is_dateFrom = is_dateFrom + "0" + ii_start.ToString(); }
				else { is_dateFrom = is_dateFrom + ii_start.ToString(); }
				
				is_dateTo = ii_year.ToString() + ii_month.ToString();
				if (is_dateTo.Length == 5) { is_dateTo = ii_year.ToString() + "0" + ii_month.ToString(); }
				// Pads the end day to two digits. For example, start 5 gives end 4 and the suffix
				// "04".
				if (ii_end < 10) { is_dateTo = is_dateTo + "0" + ii_end.ToString(); }
				else { is_dateTo = is_dateTo + ii_end.ToString(); }
			}
			else
			{
				is_dateFrom = ii_year.ToString() + ii_month.ToString(); 
				if (is_dateFrom.Length == 5) { is_dateFrom = ii_year.ToString() + "0" + ii_month.ToString(); }
				if (ii_start < 10) { is_dateFrom = is_dateFrom + "0" + ii_start.ToString(); }
				else { is_dateFrom = is_dateFrom + ii_start.ToString(); }
				
				is_dateTo = ii_nYear.ToString() + ii_nMonth.ToString();				
				if (is_dateTo.Length == 5) { is_dateTo = ii_nYear.ToString() + "0" + ii_nMonth.ToString(); }
				if (ii_end < 10) { is_dateTo = is_dateTo + "0" + ii_end.ToString(); }
				else { is_dateTo = is_dateTo + ii_end.ToString(); }
			}

			// Two months before the budget month. Only the 16-or-later window needs it, because
			// its previous window starts one month earlier still.
			int ii_ppMonth = ii_pMonth - 1;
			int ii_ppYear = ii_pYear;
			if (ii_ppMonth == 0) { ii_ppMonth = 12; ii_ppYear--; }	

			// The previous window has the same shape, moved back one month. For August 2008: start
			// 1 gives 20080701–20080731, start 25 gives 20080625–20080724, and start 10 gives
			// 20080710–20080809.
			if (ii_start == 1)
			{
				is_datePrevFrom = ii_pYear.ToString() + ii_pMonth.ToString(); 
				if (is_datePrevFrom.Length == 5) { is_datePrevFrom = ii_pYear.ToString() + "0" + ii_pMonth.ToString(); }
				is_datePrevFrom = is_datePrevFrom + "01";
				
				is_datePrevTo = ii_pYear.ToString() + ii_pMonth.ToString();
				if (is_datePrevTo.Length == 5) { is_datePrevTo = ii_pYear.ToString() + "0" + ii_pMonth.ToString(); }
				is_datePrevTo = is_datePrevTo + "31";
			}
			else if (ii_start >= 16)
			{
				is_datePrevFrom = ii_ppYear.ToString() + ii_ppMonth.ToString(); 
				if (is_datePrevFrom.Length == 5) { is_datePrevFrom = ii_ppYear.ToString() + "0" + ii_ppMonth.ToString(); }
				if (ii_start < 10) { is_datePrevFrom = is_datePrevFrom + "0" + ii_start.ToString(); }
				else { is_datePrevFrom = is_datePrevFrom + ii_start.ToString(); }
				
				is_datePrevTo = ii_pYear.ToString() + ii_pMonth.ToString();
				if (is_datePrevTo.Length == 5) { is_datePrevTo = ii_pYear.ToString() + "0" + ii_pMonth.ToString(); }
				if (ii_end < 10) { is_datePrevTo = is_datePrevTo + "0" + ii_end.ToString(); }
				else { is_datePrevTo = is_datePrevTo + ii_end.ToString(); }
			}
			else
			{
				is_datePrevFrom = ii_pYear.ToString() + ii_pMonth.ToString(); 
				if (is_datePrevFrom.Length == 5) { is_datePrevFrom = ii_pYear.ToString() + "0" + ii_pMonth.ToString(); }
				if (ii_start < 10) { is_datePrevFrom = is_datePrevFrom + "0" + ii_start.ToString(); }
				else { is_datePrevFrom = is_datePrevFrom + ii_start.ToString(); }
				
				is_datePrevTo = ii_year.ToString() + ii_month.ToString();				
				if (is_datePrevTo.Length == 5) { is_datePrevTo = ii_year.ToString() + "0" + ii_month.ToString(); }
				if (ii_end < 10) { is_datePrevTo = is_datePrevTo + "0" + ii_end.ToString(); }
				else { is_datePrevTo = is_datePrevTo + ii_end.ToString(); }
			}

			// For the caption only, the end day is clamped to the real length of its month.
			// "20080931" shows as day 30. The query strings keep 31.
			int iii = System.DateTime.DaysInMonth(Convert.ToInt32(is_dateTo.Substring(0, 4)), 
				Convert.ToInt32(is_dateTo.Substring(4, 2)));
			int iii2 = Convert.ToInt32(is_dateTo.Substring(6, 2));
			if (iii2 > iii) { iii2 = iii; }

			// The title and the budget group caption show the year, the month and the clamped
			// current window.
			labelTitle.Text = ii_year.ToString() + " 년 " + ii_month.ToString() + " 월 예산 작성 (" + 
				is_dateFrom.Substring(0, 4) + "/" + is_dateFrom.Substring(4, 2) + "/" + is_dateFrom.Substring(6, 2) +
				" ~ " + is_dateTo.Substring(0, 4) + "/" + is_dateTo.Substring(4, 2) + "/" + iii2.ToString() + ")";

			groupBoxBudget.Text = " " + ii_year.ToString() + " 년 " + ii_month.ToString() + " 월 예산 (" + 
				is_dateFrom.Substring(0, 4) + "/" + is_dateFrom.Substring(4, 2) + "/" + is_dateFrom.Substring(6, 2) +
				" ~ " + is_dateTo.Substring(0, 4) + "/" + is_dateTo.Substring(4, 2) + "/" + iii2.ToString() + ")" + " [기준 예산순 정렬]";

			// Applies the same clamp to the previous window's end day for its caption.
			iii = System.DateTime.DaysInMonth(Convert.ToInt32(is_datePrevTo.Substring(0, 4)), 
				Convert.ToInt32(is_datePrevTo.Substring(4, 2)));
			iii2 = Convert.ToInt32(is_datePrevTo.Substring(6, 2));
			if (iii2 > iii) { iii2 = iii; }

			groupBoxPrevStatus.Text = " 저번 달 현황 (" + 
				is_datePrevFrom.Substring(0, 4) + "/" + is_datePrevFrom.Substring(4, 2) + "/" + is_datePrevFrom.Substring(6, 2) +
				" ~ " + is_datePrevTo.Substring(0, 4) + "/" + is_datePrevTo.Substring(4, 2) + "/" + iii2.ToString() + ")";

			// The fixed-outgoing group caption shows only the year and month.
			groupBoxFixed.Text = " " + ii_year.ToString() + " 년 " + ii_month.ToString() + " 월 예정 고정 지출";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container only on an explicit dispose, not on finalization.
			if( disposing )
			{
				if (components != null) 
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormAutoBudget));
			this.pictureBoxBg = new System.Windows.Forms.PictureBox();
			this.pictureBoxClose = new System.Windows.Forms.PictureBox();
			this.labelTitle = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.groupBoxFixed = new System.Windows.Forms.GroupBox();
			this.labelApplyFixedToBudget = new System.Windows.Forms.Label();
			this.groupBoxBudget = new System.Windows.Forms.GroupBox();
			this.radioButtonPrevBudget = new System.Windows.Forms.RadioButton();
			this.radioButtonPrevNote = new System.Windows.Forms.RadioButton();
			this.labelResetBudget = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.labelSave = new System.Windows.Forms.Label();
			this.groupBoxPrevStatus = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.labelPrevBudgetOutput = new System.Windows.Forms.Label();
			this.labelPrevBudgetIncome = new System.Windows.Forms.Label();
			this.labelPrevCard = new System.Windows.Forms.Label();
			this.labelPrevOutput = new System.Windows.Forms.Label();
			this.labelPrevIncome = new System.Windows.Forms.Label();
			this.labelPrevFixed = new System.Windows.Forms.Label();
			this.dw_budget = new Sybase.DataWindow.DataWindowControl();
			this.dw_fixed = new Sybase.DataWindow.DataWindowControl();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.groupBoxFixed.SuspendLayout();
			this.groupBoxBudget.SuspendLayout();
			this.groupBoxPrevStatus.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBoxBg
			// 
			this.pictureBoxBg.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxBg.Image")));
			this.pictureBoxBg.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxBg.Name = "pictureBoxBg";
			this.pictureBoxBg.Size = new System.Drawing.Size(830, 640);
			this.pictureBoxBg.TabIndex = 0;
			this.pictureBoxBg.TabStop = false;
			this.pictureBoxBg.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBg_MouseMove);
			this.pictureBoxBg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBg_MouseDown);
			// 
			// pictureBoxClose
			// 
			this.pictureBoxClose.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxClose.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxClose.Image")));
			this.pictureBoxClose.Location = new System.Drawing.Point(809, 7);
			this.pictureBoxClose.Name = "pictureBoxClose";
			this.pictureBoxClose.Size = new System.Drawing.Size(13, 13);
			this.pictureBoxClose.TabIndex = 133;
			this.pictureBoxClose.TabStop = false;
			this.pictureBoxClose.Click += new System.EventHandler(this.pictureBoxClose_Click);
			// 
			// labelTitle
			// 
			this.labelTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelTitle.ForeColor = System.Drawing.Color.White;
			this.labelTitle.Image = ((System.Drawing.Image)(resources.GetObject("labelTitle.Image")));
			this.labelTitle.Location = new System.Drawing.Point(10, 4);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(415, 23);
			this.labelTitle.TabIndex = 134;
			this.labelTitle.Text = "2008 년 8 월 예산 작성";
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBg_MouseMove);
			this.labelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBg_MouseDown);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(219)), ((System.Byte)(219)), ((System.Byte)(219)));
			this.label1.Location = new System.Drawing.Point(9, 42);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(482, 14);
			this.label1.TabIndex = 135;
			this.label1.Text = "고정지출, 카드결제금, 저번달 예산/지출과 증감율을 통해 예산을 작성합니다.";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.White;
			this.label5.Location = new System.Drawing.Point(20, 51);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(115, 15);
			this.label5.TabIndex = 139;
			this.label5.Text = "저번달 총 지출 :";
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.White;
			this.label6.Location = new System.Drawing.Point(20, 29);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(115, 15);
			this.label6.TabIndex = 140;
			this.label6.Text = "저번달 총 수입 :";
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.White;
			this.label7.Location = new System.Drawing.Point(20, 99);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(117, 15);
			this.label7.TabIndex = 141;
			this.label7.Text = "저번달 카드 결제 :";
			// 
			// groupBoxFixed
			// 
			this.groupBoxFixed.BackColor = System.Drawing.Color.White;
			this.groupBoxFixed.Controls.Add(this.dw_fixed);
			this.groupBoxFixed.Controls.Add(this.labelApplyFixedToBudget);
			this.groupBoxFixed.Location = new System.Drawing.Point(22, 282);
			this.groupBoxFixed.Name = "groupBoxFixed";
			this.groupBoxFixed.Size = new System.Drawing.Size(281, 327);
			this.groupBoxFixed.TabIndex = 144;
			this.groupBoxFixed.TabStop = false;
			this.groupBoxFixed.Text = " 2008 년 8 월 예정 고정 지출";
			// 
			// labelApplyFixedToBudget
			// 
			this.labelApplyFixedToBudget.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelApplyFixedToBudget.Image = ((System.Drawing.Image)(resources.GetObject("labelApplyFixedToBudget.Image")));
			this.labelApplyFixedToBudget.Location = new System.Drawing.Point(18, 23);
			this.labelApplyFixedToBudget.Name = "labelApplyFixedToBudget";
			this.labelApplyFixedToBudget.Size = new System.Drawing.Size(245, 20);
			this.labelApplyFixedToBudget.TabIndex = 148;
			this.labelApplyFixedToBudget.Text = "예정 고정 지출을 예산에 적용 ->";
			this.labelApplyFixedToBudget.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelApplyFixedToBudget.Click += new System.EventHandler(this.labelApplyFixedToBudget_Click);
			// 
			// groupBoxBudget
			// 
			this.groupBoxBudget.BackColor = System.Drawing.Color.White;
			this.groupBoxBudget.Controls.Add(this.radioButtonPrevBudget);
			this.groupBoxBudget.Controls.Add(this.radioButtonPrevNote);
			this.groupBoxBudget.Controls.Add(this.labelResetBudget);
			this.groupBoxBudget.Controls.Add(this.label10);
			this.groupBoxBudget.Controls.Add(this.dw_budget);
			this.groupBoxBudget.Location = new System.Drawing.Point(319, 82);
			this.groupBoxBudget.Name = "groupBoxBudget";
			this.groupBoxBudget.Size = new System.Drawing.Size(493, 503);
			this.groupBoxBudget.TabIndex = 145;
			this.groupBoxBudget.TabStop = false;
			this.groupBoxBudget.Text = " 2008 년 8 월 예산";
			// 
			// radioButtonPrevBudget
			// 
			this.radioButtonPrevBudget.Location = new System.Drawing.Point(255, 23);
			this.radioButtonPrevBudget.Name = "radioButtonPrevBudget";
			this.radioButtonPrevBudget.Size = new System.Drawing.Size(121, 19);
			this.radioButtonPrevBudget.TabIndex = 144;
			this.radioButtonPrevBudget.Text = "저번 달 예산 기준";
			this.radioButtonPrevBudget.CheckedChanged += new System.EventHandler(this.radioButtonPrevBudget_CheckedChanged);
			// 
			// radioButtonPrevNote
			// 
			this.radioButtonPrevNote.Checked = true;
			this.radioButtonPrevNote.Location = new System.Drawing.Point(118, 23);
			this.radioButtonPrevNote.Name = "radioButtonPrevNote";
			this.radioButtonPrevNote.Size = new System.Drawing.Size(136, 19);
			this.radioButtonPrevNote.TabIndex = 145;
			this.radioButtonPrevNote.TabStop = true;
			this.radioButtonPrevNote.Text = "저번 달 가계부 기준";
			this.radioButtonPrevNote.CheckedChanged += new System.EventHandler(this.radioButtonPrevNote_CheckedChanged);
			// 
			// labelResetBudget
			// 
			this.labelResetBudget.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelResetBudget.Image = ((System.Drawing.Image)(resources.GetObject("labelResetBudget.Image")));
			this.labelResetBudget.Location = new System.Drawing.Point(427, 21);
			this.labelResetBudget.Name = "labelResetBudget";
			this.labelResetBudget.Size = new System.Drawing.Size(48, 20);
			this.labelResetBudget.TabIndex = 150;
			this.labelResetBudget.Text = "초기화";
			this.labelResetBudget.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelResetBudget.Click += new System.EventHandler(this.labelResetBudget_Click);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(19, 26);
			this.label10.Name = "label10";
			this.label10.TabIndex = 156;
			this.label10.Text = "기본 예산 설정 : ";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(20, 75);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(144, 15);
			this.label2.TabIndex = 146;
			this.label2.Text = "저번달 고정 지출 : ";
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.ForeColor = System.Drawing.Color.Black;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(671, 595);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(140, 20);
			this.labelSave.TabIndex = 147;
			this.labelSave.Text = "이번달 예산으로 적용";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
			// 
			// groupBoxPrevStatus
			// 
			this.groupBoxPrevStatus.BackColor = System.Drawing.Color.White;
			this.groupBoxPrevStatus.Controls.Add(this.label3);
			this.groupBoxPrevStatus.Controls.Add(this.label12);
			this.groupBoxPrevStatus.Controls.Add(this.label11);
			this.groupBoxPrevStatus.Controls.Add(this.labelPrevBudgetOutput);
			this.groupBoxPrevStatus.Controls.Add(this.labelPrevBudgetIncome);
			this.groupBoxPrevStatus.Controls.Add(this.label7);
			this.groupBoxPrevStatus.Controls.Add(this.labelPrevCard);
			this.groupBoxPrevStatus.Controls.Add(this.labelPrevOutput);
			this.groupBoxPrevStatus.Controls.Add(this.labelPrevIncome);
			this.groupBoxPrevStatus.Controls.Add(this.label6);
			this.groupBoxPrevStatus.Controls.Add(this.label5);
			this.groupBoxPrevStatus.Controls.Add(this.labelPrevFixed);
			this.groupBoxPrevStatus.Controls.Add(this.label2);
			this.groupBoxPrevStatus.Location = new System.Drawing.Point(22, 82);
			this.groupBoxPrevStatus.Name = "groupBoxPrevStatus";
			this.groupBoxPrevStatus.Size = new System.Drawing.Size(281, 186);
			this.groupBoxPrevStatus.TabIndex = 149;
			this.groupBoxPrevStatus.TabStop = false;
			this.groupBoxPrevStatus.Text = " 저번 달 현황 (0000/00/00 ~ 0000/00/00)";
			this.groupBoxPrevStatus.Enter += new System.EventHandler(this.groupBox3_Enter);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.LightGray;
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label3.Location = new System.Drawing.Point(19, 122);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(241, 3);
			this.label3.TabIndex = 155;
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.White;
			this.label12.Location = new System.Drawing.Point(20, 157);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(117, 15);
			this.label12.TabIndex = 154;
			this.label12.Text = "저번달 지출 예산 :";
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.White;
			this.label11.Location = new System.Drawing.Point(20, 134);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(117, 15);
			this.label11.TabIndex = 153;
			this.label11.Text = "저번달 수입 예산 :";
			// 
			// labelPrevBudgetOutput
			// 
			this.labelPrevBudgetOutput.Location = new System.Drawing.Point(126, 158);
			this.labelPrevBudgetOutput.Name = "labelPrevBudgetOutput";
			this.labelPrevBudgetOutput.Size = new System.Drawing.Size(104, 15);
			this.labelPrevBudgetOutput.TabIndex = 152;
			this.labelPrevBudgetOutput.Text = "0,000,000,000 원";
			this.labelPrevBudgetOutput.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelPrevBudgetIncome
			// 
			this.labelPrevBudgetIncome.Location = new System.Drawing.Point(126, 136);
			this.labelPrevBudgetIncome.Name = "labelPrevBudgetIncome";
			this.labelPrevBudgetIncome.Size = new System.Drawing.Size(104, 15);
			this.labelPrevBudgetIncome.TabIndex = 151;
			this.labelPrevBudgetIncome.Text = "0,000,000,000 원";
			this.labelPrevBudgetIncome.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelPrevCard
			// 
			this.labelPrevCard.Location = new System.Drawing.Point(126, 99);
			this.labelPrevCard.Name = "labelPrevCard";
			this.labelPrevCard.Size = new System.Drawing.Size(104, 15);
			this.labelPrevCard.TabIndex = 150;
			this.labelPrevCard.Text = "0,000,000,000 원";
			this.labelPrevCard.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelPrevOutput
			// 
			this.labelPrevOutput.Location = new System.Drawing.Point(126, 51);
			this.labelPrevOutput.Name = "labelPrevOutput";
			this.labelPrevOutput.Size = new System.Drawing.Size(104, 15);
			this.labelPrevOutput.TabIndex = 148;
			this.labelPrevOutput.Text = "0,000,000,000 원";
			this.labelPrevOutput.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelPrevIncome
			// 
			this.labelPrevIncome.Location = new System.Drawing.Point(126, 29);
			this.labelPrevIncome.Name = "labelPrevIncome";
			this.labelPrevIncome.Size = new System.Drawing.Size(104, 15);
			this.labelPrevIncome.TabIndex = 147;
			this.labelPrevIncome.Text = "0,000,000,000 원";
			this.labelPrevIncome.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelPrevFixed
			// 
			this.labelPrevFixed.Location = new System.Drawing.Point(126, 75);
			this.labelPrevFixed.Name = "labelPrevFixed";
			this.labelPrevFixed.Size = new System.Drawing.Size(104, 15);
			this.labelPrevFixed.TabIndex = 149;
			this.labelPrevFixed.Text = "0,000,000,000 원";
			this.labelPrevFixed.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// dw_budget
			// 
			this.dw_budget.DataWindowObject = "dw_budget_calcul";
			this.dw_budget.LibraryList = "E:\\Project\\샘플 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_budget.Location = new System.Drawing.Point(19, 49);
			this.dw_budget.Name = "dw_budget";
			this.dw_budget.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.VerticalOnly;
			this.dw_budget.Size = new System.Drawing.Size(458, 439);
			this.dw_budget.TabIndex = 143;
			this.dw_budget.Text = "dataWindowControl2";
			this.dw_budget.EditChanged += new Sybase.DataWindow.EditChangedEventHandler(this.dw_budget_EditChanged);
			this.dw_budget.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_budget_ItemChanged);
			this.dw_budget.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_budget_MouseDown);
			this.dw_budget.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_budget_MouseMove);
			this.dw_budget.Leave += new System.EventHandler(this.dw_budget_Leave);
			this.dw_budget.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_budget_MouseUp);
			this.dw_budget.MouseLeave += new System.EventHandler(this.dw_budget_MouseLeave);
			// 
			// dw_fixed
			// 
			this.dw_fixed.DataWindowObject = "dw_budget_fixed";
			this.dw_fixed.LibraryList = "E:\\Project\\샘플 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_fixed.Location = new System.Drawing.Point(18, 46);
			this.dw_fixed.Name = "dw_fixed";
			this.dw_fixed.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.VerticalOnly;
			this.dw_fixed.Size = new System.Drawing.Size(245, 263);
			this.dw_fixed.TabIndex = 143;
			this.dw_fixed.Text = "dataWindowControl2";
			// 
			// FormAutoBudget
			// 
			this.ClientSize = new System.Drawing.Size(830, 640);
			this.Controls.Add(this.groupBoxPrevStatus);
			this.Controls.Add(this.labelSave);
			this.Controls.Add(this.groupBoxFixed);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.pictureBoxClose);
			this.Controls.Add(this.groupBoxBudget);
			this.Controls.Add(this.pictureBoxBg);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormAutoBudget";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormAutoBudget";
			this.Load += new System.EventHandler(this.FormAutoBudget_Load);
			this.groupBoxFixed.ResumeLayout(false);
			this.groupBoxBudget.ResumeLayout(false);
			this.groupBoxPrevStatus.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void groupBox3_Enter(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Records the press point relative to the control that received it. The background picture
		/// and the title label share this handler.
		/// </summary>
		private void pictureBoxBg_MouseDown(object sender, MouseEventArgs e)
		{
			ipt_mousePoint = new Point(e.X, e.Y);
		}

		/// <summary>
		/// The form has no border, so dragging these controls is what moves it. Subtracting the
		/// stored offset from the screen cursor position keeps the grabbed point under the cursor.
		/// </summary>
		private void pictureBoxBg_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				int ix = Control.MousePosition.X - ipt_mousePoint.X;
				int iy = Control.MousePosition.Y - ipt_mousePoint.Y;
				this.SetDesktopLocation(ix, iy);
			}
		}

		/// <summary>
		/// Each of the three loaders opens and closes the connection itself, so their order only
		/// affects the order in which the panels fill.
		/// </summary>
		private void FormAutoBudget_Load(object sender, EventArgs e)
		{
			loadStatus();
			loadFixed();
			loadBudget();
		}

		/// <summary>
		/// Public so it can be rerun whenever the source radio changes. It clears the grid and
		/// rebuilds every leaf row, so earlier edits and applied fixed amounts are lost.
		/// </summary>
		public void loadBudget()
		{
			dw_budget.SetRedrawOff();
			dw_budget.Reset();

			string s_sqlString = "";

			//이번 달의 예산을 기본 설정하기 위해 저번 달 예산을 조회하여 로딩
			int ii_pYear = ii_year;
			// The previous month and year pick the budgetList row year and the bmonthN column.
			// January looks up bmonth12 of the prior year.
			int ii_pMonth = ii_month - 1;
			if (ii_pMonth == 0) { ii_pMonth = 12; ii_pYear--; }

			//불러올 항목 예산 초과 퍼센트 기본 항목 설정
			double id_budget = 0; int ii_row = 0;

			//예산 우선 설정순서
			//1. 저번 달 예산
			//2. 저번 달 사용 금액
			
			if (oleDbConnection1.State == ConnectionState.Closed) 
			{ oleDbConnection1.Open(); }


			//모든 수입항목과 통장항목을 제외한 항목을 불러옴
			s_sqlString = " select ";
			// Selects only leaf categories (treechild = 0), excluding two tree types. Parent
			// categories are added only when saving, for roll-up.
			s_sqlString = s_sqlString + 
				"\t\ttreeid, treename, treetype, treeparent, treepath, treeChild ";
			s_sqlString = s_sqlString + 
				"\tfrom ";
			s_sqlString = s_sqlString + 
				"\t\ttreeTable ";
			s_sqlString = s_sqlString + 
				"\twhere ";
			s_sqlString = s_sqlString + 
				"\t\ttreetype <> '자산' ";
			s_sqlString = s_sqlString + 
				"\t\tand treetype <> '통장' ";
			s_sqlString = s_sqlString + 
				"\t\tand treechild = 0 "; //자식 노드만
			s_sqlString = s_sqlString + 
				" order by treetype asc ";

			// oleDbCommand1 is replaced on every query and disposed right after. The field only
			// ever holds the latest command.
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(s_sqlString, oleDbConnection1);
			System.Data.OleDb.OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();
			while (oleDbDataReader1.Read())
			{
				// InsertRow returns the new row's number, and the following SetItem calls fill
				// that row. GetInt32 and GetString require the columns to be integer and text, or
				// the read throws.
				ii_row = dw_budget.InsertRow(0);
				dw_budget.SetItemDouble(ii_row, "treeid", Convert.ToDouble(oleDbDataReader1.GetInt32(0)));
				dw_budget.SetItemString(ii_row, "treename", oleDbDataReader1.GetString(1));
				dw_budget.SetItemString(ii_row, "treetype", oleDbDataReader1.GetString(2));
				dw_budget.SetItemDouble(ii_row, "treeparent", Convert.ToDouble(oleDbDataReader1.GetInt32(3)));
				dw_budget.SetItemString(ii_row, "treepath", oleDbDataReader1.GetString(4));
				dw_budget.SetItemDouble(ii_row, "treechild", Convert.ToDouble(oleDbDataReader1.GetInt32(5)));
			}
			oleDbDataReader1.Close();
			oleDbCommand1.Dispose();


			// The radio button chooses the starting amounts: the stored budget of the previous
			// calendar month, or the recorded sums in the previous window.
			if (radioButtonPrevBudget.Checked)
			{
				//저번달 예산이 있으면 기본 예산으로 설정
				for (int i = 1; i < dw_budget.RowCount + 1; i++)
				{
					// budgetList keeps one row per category and year, with a column per month. The
					// column name is built from the month number: month 7 reads bmonth7.
					s_sqlString = " select ";
					s_sqlString = s_sqlString + 
						"\t\tbmonth" + ii_pMonth.ToString();
					s_sqlString = s_sqlString + 
						"\tfrom ";
					s_sqlString = s_sqlString + 
						"\t\tbudgetList ";
					s_sqlString = s_sqlString + 
						"\twhere ";
					s_sqlString = s_sqlString + 
						"\t\ttreeid = " + dw_budget.GetItemDouble(i, "treeid").ToString();
					s_sqlString = s_sqlString + 
						"\t\tand byear = " + ii_pYear.ToString();
				
					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(s_sqlString, oleDbConnection1);
					try
					{
						// No matching row makes ExecuteScalar return null, so ToString throws. A
						// null column gives an empty string, which Convert rejects. Both cases
						// fall back to 0.
						id_budget = Convert.ToDouble(oleDbCommand1.ExecuteScalar().ToString());
					}
					catch (Exception)
					{
						id_budget = 0;
					}

					// budget is the editable amount. o_budget keeps the loaded base that
					// percentages are measured against. The percent starts at 100 only when the
					// base is positive, since a zero base gives no ratio.
					dw_budget.SetItemDouble(i, "budget", id_budget);
					dw_budget.SetItemDouble(i, "o_budget", id_budget);
					if (id_budget > 0)
					{
						dw_budget.SetItemDouble(i, "budget_percent", 100);
					}
					oleDbCommand1.Dispose();
				}
			}
			else //가계부 내역 중 저번달 항목별 총액
			{
				// Sums the recorded values per category over the previous window. This window
				// follows the start day, so it is not always a calendar month.
				for (int i = 1; i < dw_budget.RowCount + 1; i++)
				{
					s_sqlString = " select ";
					s_sqlString = s_sqlString + 
						"\t\tsum (noteValue) ";
					s_sqlString = s_sqlString + 
						"\tfrom ";
					s_sqlString = s_sqlString + 
						"\t\tnoteDetail ";
					s_sqlString = s_sqlString + 
						"\twhere ";
					s_sqlString = s_sqlString + 
						"\t\tnodeid = " + dw_budget.GetItemDouble(i, "treeid").ToString();
					s_sqlString = s_sqlString + 
						"\t\tand notedate + notedateday between ? and ?";
				
					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(s_sqlString, oleDbConnection1);
					oleDbCommand1.Parameters.AddWithValue("?", is_datePrevFrom);
					oleDbCommand1.Parameters.AddWithValue("?", is_datePrevTo);
					try
					{
						id_budget = Convert.ToDouble(oleDbCommand1.ExecuteScalar().ToString());
					}
					catch (Exception)
					{
						id_budget = 0;
					}

					dw_budget.SetItemDouble(i, "budget", id_budget);
					dw_budget.SetItemDouble(i, "o_budget", id_budget);
					if (id_budget > 0)
					{
						dw_budget.SetItemDouble(i, "budget_percent", 100);
					}
					oleDbCommand1.Dispose();
				}
			}

			// Closed before sorting. The remaining steps only touch the grid.
			oleDbConnection1.Close();

			//예산 순으로 정렬
			if (dw_budget.RowCount > 0)
			{
				// Groups rows by tree type, with the largest starting amount first in each group.
				dw_budget.SetSort("treetype a, budget d");
				dw_budget.Sort();
			}

			// Redraw was turned off during the fill. Invalidating and refreshing repaints the
			// finished grid once.
			dw_budget.SetRedrawOn();
			dw_budget.Invalidate();
			dw_budget.Refresh();
		}

		//고정지출 로딩
		private void loadFixed()
		{
			// Sums scheduled fixed outgoings per category whose next registration date falls in
			// the current window. Each category appears once with its total.
			string s_sqlString = "";
			int ii_row = 0;			

			if (oleDbConnection1.State == ConnectionState.Closed) 
			{ oleDbConnection1.Open(); }

			s_sqlString = " select ";
			s_sqlString = s_sqlString + "\t\ttt.treename, tt.treeid, sum(fo.noteValue) ";
			s_sqlString = s_sqlString + " from ";
			s_sqlString = s_sqlString + "\t\tfixedOutput fo, treeTable tt";
			s_sqlString = s_sqlString + "\twhere ";
			s_sqlString = s_sqlString + "\t\tfo.treeid = tt.treeid ";
			// Only categories of one tree type are included. The join also drops fixed rows
			// without a matching category.
			s_sqlString = s_sqlString + "\t\tand tt.treeType = '지출' ";
			s_sqlString = s_sqlString + "\t\tand fo.nextRegister between ? and ? ";
			s_sqlString = s_sqlString + "\tgroup by ";
			s_sqlString = s_sqlString + "\t\ttt.treename, tt.treeid ";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(s_sqlString, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("?", is_dateFrom);
			oleDbCommand1.Parameters.AddWithValue("?", is_dateTo);
			System.Data.OleDb.OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();
			// The grid is cleared after the reader is opened. A failing query therefore throws
			// before the grid is emptied.
			dw_fixed.Reset();
			while (oleDbDataReader1.Read())
			{
				ii_row = dw_fixed.InsertRow(0);
				dw_fixed.SetItemString(ii_row, "treename", oleDbDataReader1.GetString(0));
				dw_fixed.SetItemDouble(ii_row, "treeid", Convert.ToDouble(oleDbDataReader1.GetInt32(1)));
				// GetDouble requires the sum to come back as a double.
				dw_fixed.SetItemDouble(ii_row, "notemoney", Convert.ToDouble(oleDbDataReader1.GetDouble(2)));
			}
			oleDbDataReader1.Close();
			oleDbCommand1.Dispose();
			if (dw_fixed.RowCount > 0)
			{
				// Largest fixed amount first.
				dw_fixed.SetSort("notemoney d");
				dw_fixed.Sort();
			}

			oleDbConnection1.Close();

			// The grid now holds fresh fixed amounts, so they may be applied again.
			ib_fixedApplied = false;
		}

		//통계입력 로딩
		private void loadStatus()
		{
			// Fills six totals. Four come from the previous window: recorded income, recorded
			// outgoings, outgoings flagged as fixed, and card-linked bank movements. Two come from
			// the previous calendar month's stored budget.
			string s_sqlString = "";
			long il_money = 0;
			string s_format = "";

			if (oleDbConnection1.State == ConnectionState.Closed) 
			{ oleDbConnection1.Open(); }

			//저번달 총 수입금
			s_sqlString = " select ";
			s_sqlString = s_sqlString + "\t\tsum(nd.noteValue) ";
			s_sqlString = s_sqlString + " from ";
			s_sqlString = s_sqlString + "\t\tnoteDetail nd, treeTable tt";
			s_sqlString = s_sqlString + "\twhere ";
			s_sqlString = s_sqlString + "\t\tnd.nodeid = tt.treeid ";
			s_sqlString = s_sqlString + "\t\tand tt.treeType = '수입' ";
			s_sqlString = s_sqlString + "\t\tand nd.noteDate + nd.noteDateDay between ? and ? ";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(s_sqlString, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("?", is_datePrevFrom);
			oleDbCommand1.Parameters.AddWithValue("?", is_datePrevTo);
			try
			{
				// An empty window makes the sum null, so parsing fails and the label shows 0.
				il_money = Convert.ToInt64(oleDbCommand1.ExecuteScalar().ToString());
			}
			catch (Exception)
			{
				il_money = 0;
			}
			oleDbCommand1.Dispose();			
			// The "n" format adds group separators and two decimals. Cutting the last three
			// characters drops the separator and the decimals: 1234567 becomes "1,234,567.00",
			// then "1,234,567".
			s_format = il_money.ToString("n");
			s_format = s_format.Substring(0, s_format.Length - 3);
			labelPrevIncome.Text = s_format + " 원";

			//저번달 총 지출금
			s_sqlString = " select ";
			s_sqlString = s_sqlString + "\t\tsum(nd.noteValue) ";
			s_sqlString = s_sqlString + " from ";
			s_sqlString = s_sqlString + "\t\tnoteDetail nd, treeTable tt";
			s_sqlString = s_sqlString + "\twhere ";
			s_sqlString = s_sqlString + "\t\tnd.nodeid = tt.treeid ";
			s_sqlString = s_sqlString + "\t\tand tt.treeType = '지출' ";
			s_sqlString = s_sqlString + "\t\tand nd.noteDate + nd.noteDateDay between ? and ? ";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(s_sqlString, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("?", is_datePrevFrom);
			oleDbCommand1.Parameters.AddWithValue("?", is_datePrevTo);
			try
			{
				il_money = Convert.ToInt64(oleDbCommand1.ExecuteScalar().ToString());
			}
			catch (Exception)
			{
				il_money = 0;
			}
			oleDbCommand1.Dispose();			
			s_format = il_money.ToString("n");
			s_format = s_format.Substring(0, s_format.Length - 3);
			labelPrevOutput.Text = s_format + " 원";
			
			//저번달 고정비
			s_sqlString = " select ";
			s_sqlString = s_sqlString + "\t\tsum(nd.noteValue) ";
			s_sqlString = s_sqlString + " from ";
			s_sqlString = s_sqlString + "\t\tnoteDetail nd, treeTable tt";
			s_sqlString = s_sqlString + "\twhere ";
			s_sqlString = s_sqlString + "\t\tnd.nodeid = tt.treeid ";
			s_sqlString = s_sqlString + "\t\tand tt.treeType = '지출' ";
			// Only recorded entries with the fixed flag set to 1 count here.
			s_sqlString = s_sqlString + "\t\tand nd.fixed = 1 ";
			s_sqlString = s_sqlString + "\t\tand nd.noteDate + nd.noteDateDay between ? and ? ";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(s_sqlString, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("?", is_datePrevFrom);
			oleDbCommand1.Parameters.AddWithValue("?", is_datePrevTo);
			try
			{
				il_money = Convert.ToInt64(oleDbCommand1.ExecuteScalar().ToString());
			}
			catch (Exception)
			{
				il_money = 0;
			}
			oleDbCommand1.Dispose();			
			s_format = il_money.ToString("n");
			s_format = s_format.Substring(0, s_format.Length - 3);
			labelPrevFixed.Text = s_format + " 원";

			//저번 달 카드 결제 금액
			s_sqlString = " select ";
			s_sqlString = s_sqlString + "\t\tsum(bankMoney) ";
			s_sqlString = s_sqlString + " from ";
			s_sqlString = s_sqlString + "\t\tbankDetail ";
			s_sqlString = s_sqlString + "\twhere ";
			// Only bank movements with a card id above zero are summed.
			s_sqlString = s_sqlString + "\t\tcardid > 0 ";
			s_sqlString = s_sqlString + "\t\tand bankDate + bankDateDay between ? and ? ";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(s_sqlString, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("?", is_datePrevFrom);
			oleDbCommand1.Parameters.AddWithValue("?", is_datePrevTo);
			try
			{
				il_money = Convert.ToInt64(oleDbCommand1.ExecuteScalar().ToString());
			}
			catch (Exception)
			{
				il_money = 0;
			}
			oleDbCommand1.Dispose();			
			s_format = il_money.ToString("n");
			s_format = s_format.Substring(0, s_format.Length - 3);
			labelPrevCard.Text = s_format + " 원";

			//저번달 예산 수입 금액
			int ii_pYear = ii_year;
			int ii_pMonth = ii_month - 1;
			if (ii_pMonth == 0) { ii_pMonth = 12; ii_pYear--; }	
			
			s_sqlString = " select ";
			s_sqlString = s_sqlString + "\t\tbl.bmonth" + ii_pMonth.ToString();
			s_sqlString = s_sqlString + "\tfrom ";
			s_sqlString = s_sqlString + "\t\tbudgetList bl, treeTable tt ";
			s_sqlString = s_sqlString + "\twhere ";
			s_sqlString = s_sqlString + "\t\tbl.treeid = tt.treeid ";
			// Matches one category by name, not by type. If several rows match, ExecuteScalar
			// returns only the first row's value.
			s_sqlString = s_sqlString + "\t\tand tt.treename = '수입' ";
			s_sqlString = s_sqlString + "\t\tand bl.byear = " + ii_pYear.ToString();

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(s_sqlString, oleDbConnection1);
			try
			{
				il_money = Convert.ToInt64(oleDbCommand1.ExecuteScalar().ToString());
			}
			catch (Exception)
			{
				il_money = 0;
			}
			oleDbCommand1.Dispose();			
			s_format = il_money.ToString("n");
			s_format = s_format.Substring(0, s_format.Length - 3);
			labelPrevBudgetIncome.Text = s_format + " 원";

			//저번달 예산 지출 금액
			s_sqlString = " select ";
			s_sqlString = s_sqlString + "\t\tbl.bmonth" + ii_pMonth.ToString();
			s_sqlString = s_sqlString + "\tfrom ";
			s_sqlString = s_sqlString + "\t\tbudgetList bl, treeTable tt ";
			s_sqlString = s_sqlString + "\twhere ";
			s_sqlString = s_sqlString + "\t\tbl.treeid = tt.treeid ";
			s_sqlString = s_sqlString + "\t\tand tt.treename = '지출' ";
			s_sqlString = s_sqlString + "\t\tand bl.byear = " + ii_pYear.ToString();

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(s_sqlString, oleDbConnection1);
			try
			{
				il_money = Convert.ToInt64(oleDbCommand1.ExecuteScalar().ToString());
			}
			catch (Exception)
			{
				il_money = 0;
			}
			oleDbCommand1.Dispose();			
			s_format = il_money.ToString("n");
			s_format = s_format.Substring(0, s_format.Length - 3);
			labelPrevBudgetOutput.Text = s_format + " 원";

			oleDbConnection1.Close();
		}

		//창닫기
		private void pictureBoxClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		//고정 지출 예산에 적용
		private void labelApplyFixedToBudget_Click(object sender, EventArgs e)
		{
			// For each fixed row, searches the grid for the same treeid and adds the fixed amount
			// to that row's budget. Categories without a grid row are skipped.
			int ii_row = 0;
			double id_totalValue = 0;

			// Nothing to apply, so the user is told and the grid is left unchanged.
			if (dw_fixed.RowCount == 0)
			{
				System.Windows.Forms.MessageBox.Show("이번 달 예정 고정 지출이 없습니다.",
					"알림", System.Windows.Forms.MessageBoxButtons.OK, 
					System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}

			// Stops a second click from adding the same amounts again.
			if (ib_fixedApplied)
			{
				System.Windows.Forms.MessageBox.Show("이번 달 예정 고정 지출을 이미 적용하였습니다.",
					"알림", System.Windows.Forms.MessageBoxButtons.OK, 
					System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}

			for (int i = 1; i < dw_fixed.RowCount + 1; i++)
			{
				// Reset for each fixed row. A value of 0 after the search means no match.
				ii_row = 0;
				for (int j = 1; j < dw_budget.RowCount + 1; j++)
				{
					if (dw_budget.GetItemDouble(j, "treeid") == dw_fixed.GetItemDouble(i, "treeid"))
					{
						ii_row = j;
						break;
					}
				}
				if (ii_row >= 1)
				{
					dw_budget.SetItemDouble(ii_row, "budget",
												dw_budget.GetItemDouble(ii_row, "budget") + 
												dw_fixed.GetItemDouble(i, "notemoney"));
					// The percent is recomputed only when the base is positive. Example: base
					// 200000 plus fixed 50000 gives budget 250000 and percent 125.
					if (dw_budget.GetItemDouble(ii_row, "o_budget") > 0)
					{
						id_totalValue = dw_budget.GetItemDouble(ii_row, "budget") /
										dw_budget.GetItemDouble(ii_row, "o_budget") * 100;
						dw_budget.SetItemDouble(ii_row, "budget_percent", id_totalValue);
					}
				}
			}

			System.Windows.Forms.MessageBox.Show("이번 달 예정 고정 지출을 예산에 적용하였습니다.",
				"알림", System.Windows.Forms.MessageBoxButtons.OK, 
				System.Windows.Forms.MessageBoxIcon.Exclamation);

			ib_fixedApplied = true;
		}

		//저번 달 통계 기준으로 예산 불러오기
		private void radioButtonPrevNote_CheckedChanged(object sender, EventArgs e)
		{
			// CheckedChanged fires on both the radio that loses its check and the one that gains
			// it. Only the one now checked reloads, so the grid loads once per switch.
			ib_fixedApplied = false;
			if (radioButtonPrevNote.Checked)
			{
				loadBudget();
				System.Windows.Forms.MessageBox.Show("저번 달 수입과 지출을 합산하여 예산으로 기본 설정하였습니다.",
					"알림", System.Windows.Forms.MessageBoxButtons.OK, 
					System.Windows.Forms.MessageBoxIcon.Exclamation);
			}
		}

		private void dw_budget_EditChanged(object sender, Sybase.DataWindow.EditChangedEventArgs e)
		{
		}

		/// <summary>
		/// Keeps budget and budget_percent consistent with the o_budget base. Editing either one
		/// recalculates the other.
		/// </summary>
		private void dw_budget_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			double id_totalValue = 0;
			// Commits the pending edit before the row values are read.
			dw_budget.AcceptText();

			if (e.ColumnName == "budget_percent")
			{
				// e.Data is the new text being entered. Example: base 300000 with 110 typed gives
				// budget 330000. A text that is not a number makes Convert throw.
				id_totalValue = Convert.ToDouble(dw_budget.GetItemDouble(e.RowNumber, "o_budget")) * 
								Convert.ToDouble(e.Data) / 100;
				dw_budget.SetItemDouble(e.RowNumber, "budget", id_totalValue);
			}

			if (e.ColumnName == "budget")
			{
				// A zero base has no percentage, so the percent is left as it is.
				if (dw_budget.GetItemDouble(e.RowNumber, "o_budget") > 0)
				{
					id_totalValue = dw_budget.GetItemDouble(e.RowNumber, "budget") /
									dw_budget.GetItemDouble(e.RowNumber, "o_budget") * 100;
					dw_budget.SetItemDouble(e.RowNumber, "budget_percent", id_totalValue);
				}
			}
			dw_budget.AcceptText();
		}

		/// <summary>
		/// Commits any half-typed cell when focus leaves, so saving reads the last value entered.
		/// </summary>
		private void dw_budget_Leave(object sender, EventArgs e)
		{
			dw_budget.AcceptText();
			ib_start = false;
		}

		/// <summary>
		/// Does the same when the pointer leaves the grid, and clears ib_start.
		/// </summary>
		private void dw_budget_MouseLeave(object sender, EventArgs e)
		{
			dw_budget.AcceptText();
			ib_start = false;
		}

		private void dw_budget_MouseDown(object sender, MouseEventArgs e)
		{
		}

		private void dw_budget_MouseMove(object sender, MouseEventArgs e)
		{
		}

		private void dw_budget_MouseUp(object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// Unchecking both radios fires their handlers, but neither reloads because neither is
		/// checked. Every row's base then becomes 0, so later edits and fixed applies can no longer
		/// set a percentage.
		/// </summary>
		private void labelResetBudget_Click(object sender, EventArgs e)
		{
			radioButtonPrevNote.Checked = false;
			radioButtonPrevBudget.Checked = false;

			for (int i = 1; i < dw_budget.RowCount + 1; i++)
			{
				dw_budget.SetItemDouble(i, "budget", 0);
				dw_budget.SetItemDouble(i, "o_budget", 0);
				dw_budget.SetItemDouble(i, "budget_percent", 0);
			}
			ib_fixedApplied = false;
			System.Windows.Forms.MessageBox.Show("초기화의 경우 기본 예산이 미선택으로\r\n\r\n비교 대상이 없어 증감이 표현되지 않습니다.",
				"알림", System.Windows.Forms.MessageBoxButtons.OK, 
				System.Windows.Forms.MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Writes the grid to budgetList for ii_year and column bmonth of ii_month. It saves leaf
		/// rows first, then adds parent categories, rolls their totals up and saves them. Finally
		/// it marks the form saved and closes it.
		/// </summary>
		private void labelSave_Click(object sender, EventArgs e)
		{
			string s_sqlString = ""; int ii_val = 0;
			bool ib_insert = false;
			
			if (oleDbConnection1.State == ConnectionState.Closed) 
			{ oleDbConnection1.Open(); }

			//이번 달 예산 테이블이 아무것도 없으면 첫 로딩이므로 모두 insert로 저장한다
			s_sqlString = " select ";
			s_sqlString = s_sqlString + "\t\tcount(*) ";
			s_sqlString = s_sqlString + "\tfrom ";
			s_sqlString = s_sqlString + "\t\tbudgetList ";
			s_sqlString = s_sqlString + "\twhere ";
			s_sqlString = s_sqlString + "\t\tbyear = " + ii_year.ToString();

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(s_sqlString, oleDbConnection1);
			try
			{
				ii_val = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
			}
			catch (Exception)
			{
				ii_val = 0;
			}
			oleDbCommand1.Dispose();			

			if (ii_val > 0)
			{
				ib_insert = false;
			}
			
			for (int i = 1; i < dw_budget.RowCount + 1; i++)
			{
				if (ib_insert)
				{
					s_sqlString = " insert into budgetList";
					s_sqlString = s_sqlString + 
						"\t\t(treeid, byear, bmonth" + ii_month.ToString() + ") ";
					s_sqlString = s_sqlString + 
						"\tvalues ";
					s_sqlString = s_sqlString + 
						"\t\t(" + dw_budget.GetItemDouble(i, "treeid").ToString() + ", " + ii_year.ToString() + ", ";
					s_sqlString = s_sqlString + 
						"\t\t" + dw_budget.GetItemDouble(i, "budget").ToString() + ") ";

					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(s_sqlString, oleDbConnection1);
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();
				}
				else
				{
					// count(*) counts every row for this year and category, whether or not the
					// month column is filled. An existing row is updated; otherwise a new row
					// is inserted.
					s_sqlString = " select ";
					s_sqlString = s_sqlString + 
						"\t\tcount(*) ";
					s_sqlString = s_sqlString + 
						"\tfrom ";
					s_sqlString = s_sqlString + 
						"\t\tbudgetList ";
					s_sqlString = s_sqlString + 
						"\twhere ";
					s_sqlString = s_sqlString + 
						"\t\tbyear = " + ii_year.ToString();
					s_sqlString = s_sqlString + 
						"\t\tand treeid = " + dw_budget.GetItemDouble(i, "treeid").ToString();

					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(s_sqlString, oleDbConnection1);
					try
					{
						ii_val = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
					}
					catch (Exception)
					{
						ii_val = 0;
					}
					oleDbCommand1.Dispose();			
				
					if (ii_val > 0)
					{
						// Changes only this month's column and the n_share marker, so other months
						// in the same year row are kept.
						s_sqlString = " update ";
						s_sqlString = s_sqlString + 
							"\t\tbudgetList ";
						s_sqlString = s_sqlString + 
							"\tset ";
						s_sqlString = s_sqlString + 
							"\t\tn_share = 'U', ";
						// The amount is placed into the SQL text through double.ToString, not as a
						// parameter.
						s_sqlString = s_sqlString + 
							"\t\tbmonth" + ii_month.ToString() + " = " + dw_budget.GetItemDouble(i, "budget").ToString();
						s_sqlString = s_sqlString + 
							"\twhere ";
						s_sqlString = s_sqlString + 
							"\t\tbyear = " + ii_year.ToString();
						s_sqlString = s_sqlString + 
							"\t\tand treeid = " + dw_budget.GetItemDouble(i, "treeid").ToString();

						oleDbCommand1 = new System.Data.OleDb.OleDbCommand(s_sqlString, oleDbConnection1);
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();			
					}
					else
					{
						// A new row fills only treeid, byear and this month's column. The other
						// month columns take the table's defaults.
						s_sqlString = " insert into budgetList";
						s_sqlString = s_sqlString + 
							"\t\t(treeid, byear, bmonth" + ii_month.ToString() + ") ";
						s_sqlString = s_sqlString + 
							"\tvalues ";
						s_sqlString = s_sqlString + 
							"\t\t(" + dw_budget.GetItemDouble(i, "treeid").ToString() + ", " + ii_year.ToString() + ", ";
						s_sqlString = s_sqlString + 
							"\t\t" + dw_budget.GetItemDouble(i, "budget").ToString() + ") ";

						oleDbCommand1 = new System.Data.OleDb.OleDbCommand(s_sqlString, oleDbConnection1);
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();			
					}
				}
			}


			//자식항목의 예산/예산 퍼센트를 반영하기 위해 로딩함
			dw_budget.SetRedrawOff();
			// Appends parent categories (treechild > 0) below the leaf rows. Their budgets are
			// filled by the roll-up below.
			s_sqlString = " select ";
			s_sqlString = s_sqlString + 
				"\t\ttreeid, treename, treetype, treeparent, treepath, treechild ";
			s_sqlString = s_sqlString + 
				"\tfrom ";
			s_sqlString = s_sqlString + 
				"\t\ttreeTable ";
			s_sqlString = s_sqlString + 
				"\twhere ";
			s_sqlString = s_sqlString + 
				"\t\ttreetype <> '자산' ";
			s_sqlString = s_sqlString + 
				"\t\tand treetype <> '통장' ";
			s_sqlString = s_sqlString + 
				"\t\tand treechild > 0 "; //부모 항목만
			s_sqlString = s_sqlString + 
				" order by treetype asc ";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(s_sqlString, oleDbConnection1);
			System.Data.OleDb.OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();
			ii_row = 0;
			while (oleDbDataReader1.Read())
			{
				ii_row = dw_budget.InsertRow(0);
				dw_budget.SetItemDouble(ii_row, "treeid", Convert.ToDouble(oleDbDataReader1.GetInt32(0)));
				dw_budget.SetItemString(ii_row, "treename", oleDbDataReader1.GetString(1));
				dw_budget.SetItemString(ii_row, "treetype", oleDbDataReader1.GetString(2));
				dw_budget.SetItemDouble(ii_row, "treeparent", Convert.ToDouble(oleDbDataReader1.GetInt32(3)));
				dw_budget.SetItemString(ii_row, "treepath", oleDbDataReader1.GetString(4));
				dw_budget.SetItemDouble(ii_row, "treechild", Convert.ToDouble(oleDbDataReader1.GetInt32(5)));
			}
			oleDbDataReader1.Close();
			oleDbCommand1.Dispose();
			// Leaves come first, then parents by descending path. If a child's path extends its
			// parent's path, a sub-parent is visited before its ancestor, so its total is complete
			// before being added upward.
			dw_budget.SetSort("treechild a, treepath d");
			dw_budget.Sort();


			// For each row with a parent, a linear search finds the parent row and adds the row's
			// budget to it. Example: leaves of 100 and 50 under one parent give the parent 150.
			int ii_parentRow = 0, ii_pref = 0;
			for (int i = 1; i < dw_budget.RowCount + 1; i++)
			{
				ii_pref = Convert.ToInt32(dw_budget.GetItemDouble(i, "treeParent"));
				if (ii_pref != 0)
				{
					for (int j = 1; j < dw_budget.RowCount + 1; j++)
					{
						if (dw_budget.GetItemDouble(j, "treeid") == ii_pref)
						{
							ii_parentRow = j;
							break;
						}
					}
					dw_budget.SetItemDouble(ii_parentRow, "budget", 
						dw_budget.GetItemDouble(ii_parentRow, "budget") + dw_budget.GetItemDouble(i, "budget"));
				}
			}
			// Commits the grid before the parent amounts are read for saving.
			dw_budget.AcceptText();


			// Saves only the parent rows this time, using the same update-or-insert check. The
			// leaf rows were already written above.
			for (int i = 1; i < dw_budget.RowCount + 1; i++)
			{
				if (dw_budget.GetItemDouble(i, "treeChild") != 0)
				{
					s_sqlString = " select ";
					s_sqlString = s_sqlString + 
						"\t\tcount(*) ";
					s_sqlString = s_sqlString + 
						"\tfrom ";
					s_sqlString = s_sqlString + 
						"\t\tbudgetList ";
					s_sqlString = s_sqlString + 
						"\twhere ";
					s_sqlString = s_sqlString + 
						"\t\tbyear = " + ii_year.ToString();
					s_sqlString = s_sqlString + 
						"\t\tand treeid = " + dw_budget.GetItemDouble(i, "treeid").ToString();

					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(s_sqlString, oleDbConnection1);
					try
					{
						ii_val = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
					}
					catch (Exception)
					{
						ii_val = 0;
					}
					oleDbCommand1.Dispose();			
				
					if (ii_val > 0)
					{
						s_sqlString = " update ";
						s_sqlString = s_sqlString + 
							"\t\tbudgetList ";
						s_sqlString = s_sqlString + 
							"\tset ";
						s_sqlString = s_sqlString + 
							"\t\tn_share = 'U', ";
						s_sqlString = s_sqlString + 
							"\t\tbmonth" + ii_month.ToString() + " = " + dw_budget.GetItemDouble(i, "budget").ToString();
						s_sqlString = s_sqlString + 
							"\twhere ";
						s_sqlString = s_sqlString + 
							"\t\tbyear = " + ii_year.ToString();
						s_sqlString = s_sqlString + 
							"\t\tand treeid = " + dw_budget.GetItemDouble(i, "treeid").ToString();

						oleDbCommand1 = new System.Data.OleDb.OleDbCommand(s_sqlString, oleDbConnection1);
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();			
					}
					else
					{
						s_sqlString = " insert into budgetList";
						s_sqlString = s_sqlString + 
							"\t\t(treeid, byear, bmonth" + ii_month.ToString() + ") ";
						s_sqlString = s_sqlString + 
							"\tvalues ";
						s_sqlString = s_sqlString + 
							"\t\t(" + dw_budget.GetItemDouble(i, "treeid").ToString() + ", " + ii_year.ToString() + ", ";
						s_sqlString = s_sqlString + 
							"\t\t" + dw_budget.GetItemDouble(i, "budget").ToString() + ") ";

						oleDbCommand1 = new System.Data.OleDb.OleDbCommand(s_sqlString, oleDbConnection1);
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();			
					}
				}
			}

			// Closes the connection before the form closes, since the save runs on the shared
			// connection.
			oleDbConnection1.Close();

			dw_budget.SetRedrawOn();
			// Set just before closing so the caller, after the dialog returns, can check through
			// checkSave that a save happened.
			ib_save = true;

			Close();
		}

		/// <summary>
		/// Returns true only after labelSave_Click has completed. Closing by the close picture
		/// leaves it false.
		/// </summary>
		public bool checkSave()
		{
			return ib_save;
		}

		//예산 불러오기 - 저번달 예산으로 로딩
		private void radioButtonPrevBudget_CheckedChanged(object sender, EventArgs e)
		{
			// Mirrors radioButtonPrevNote_CheckedChanged: clears the applied flag and reloads only
			// on the radio that became checked.
			ib_fixedApplied = false;
			if (radioButtonPrevBudget.Checked)
			{
				loadBudget();
				System.Windows.Forms.MessageBox.Show("저번 달 예산을 불러와서 설정하였습니다.",
					"알림", System.Windows.Forms.MessageBoxButtons.OK, 
					System.Windows.Forms.MessageBoxIcon.Exclamation);
			}
		}
	}
}
