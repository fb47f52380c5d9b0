/*
 * Shows a borderless dialog listing one card's upcoming payment entries from the bankDetail table
 * of an Access/Jet database. The user can edit each entry's date, bank and amount in a DataWindow
 * and save it, or record a prepayment against the selected entry. On load, loadCardList first
 * calls loadBankList to fill the DataWindow's bank dropdown and two index-aligned combo boxes,
 * then rebuilds the rows. Edits mark a row's row_status as 'U'. Save writes the marked rows, and
 * Add inserts a prepayment row and then shrinks or deletes the original entry; both end by
 * reloading the list. The ib_dwRetrieve flag silences the DataWindow focus handlers while the rows
 * are rebuilt.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using Sybase.DataWindow;

namespace mideNix
{
	/// <summary>
	/// FormCardPayManager에 대한 요약 설명입니다.
	/// </summary>
	public class FormCardPayManager : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBoxClose;
		private System.Windows.Forms.PictureBox pictureBoxAdd;
		private System.Windows.Forms.PictureBox pictureBoxSave;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.TextBox textBoxMoney;
		private System.Windows.Forms.TextBox textBoxDate;
		private System.Windows.Forms.Label label1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// Card whose bankDetail rows are listed and to which prepayments are attached; the
		/// parameterless constructor leaves it at 0.
		/// </summary>
		private int ii_cardid = 0;
		/// <summary>
		/// True only while loadCardList rebuilds the rows, so the focus handlers skip their
		/// selection, combo and calendar work during the reload.
		/// </summary>
		private bool ib_dwRetrieve = false;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Reference date in the same yyyyMMdd text form as the concatenated bankDate +
		/// bankDateDay; it filters the list and seeds the calendar dialogs.
		/// </summary>
		private string is_today = "";
        private System.Windows.Forms.ComboBox comboBoxBank;
        /// <summary>
        /// Hidden list kept index-aligned with comboBoxBank: entry i holds the bankID of the bank
        /// shown at index i, and index 0 holds "0" for the placeholder.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxBankID;
        /// <summary>
        /// Cursor offset inside the clicked control, recorded on MouseDown and used by MouseMove to
        /// drag the borderless form.
        /// </summary>
        private Point ipt_mousePoint;

		public FormCardPayManager()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
			
			string ls_rootAppLocation	= Application.StartupPath;
			string ls_appLocation		= Application.StartupPath;
			// Opens lanrerelData.mdb from the application's startup folder through the Jet 4.0
			// provider.
			oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_rootAppLocation + @"\lanrerelData.mdb" + "\";" + "Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			// Replaces the absolute library path set in InitializeComponent with the copy in the
			// startup folder.
			dw_list.LibraryList = ls_appLocation + @"\yuritdw.pbl";
			dw_list.DataWindowObject = "dw_cardpaymanager";
			dw_list.SetRedrawOn();
		}

		/// <summary>
		/// Constructor used to open the dialog for a given card; as_today should be an 8-character
		/// yyyyMMdd string, because it is compared as text with concatenated dates.
		/// </summary>
		public FormCardPayManager(int ai_cardid, string as_today)
		{
			InitializeComponent();

			string ls_rootAppLocation	= Application.StartupPath;
			string ls_appLocation		= Application.StartupPath;
			oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_rootAppLocation + @"\lanrerelData.mdb" + "\";" + "Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			dw_list.LibraryList = ls_appLocation + @"\yuritdw.pbl";
			dw_list.DataWindowObject = "dw_cardpaymanager";
			ii_cardid = ai_cardid;
			is_today = as_today;
		}

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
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


		#region Windows Form 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormCardPayManager));
			this.pictureBoxClose = new System.Windows.Forms.PictureBox();
			this.pictureBoxAdd = new System.Windows.Forms.PictureBox();
			this.pictureBoxSave = new System.Windows.Forms.PictureBox();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.textBoxMoney = new System.Windows.Forms.TextBox();
			this.textBoxDate = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBoxBank = new System.Windows.Forms.ComboBox();
			this.comboBoxBankID = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// pictureBoxClose
			// 
			this.pictureBoxClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxClose.BackgroundImage")));
			this.pictureBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxClose.Location = new System.Drawing.Point(329, 9);
			this.pictureBoxClose.Name = "pictureBoxClose";
			this.pictureBoxClose.Size = new System.Drawing.Size(14, 13);
			this.pictureBoxClose.TabIndex = 1;
			this.pictureBoxClose.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxClose, "카드 결제금, 선결제 관리를 닫습니다");
			this.pictureBoxClose.Click += new System.EventHandler(this.pictureBoxClose_Click);
			// 
			// pictureBoxAdd
			// 
			this.pictureBoxAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxAdd.BackgroundImage")));
			this.pictureBoxAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxAdd.Location = new System.Drawing.Point(274, 263);
			this.pictureBoxAdd.Name = "pictureBoxAdd";
			this.pictureBoxAdd.Size = new System.Drawing.Size(69, 21);
			this.pictureBoxAdd.TabIndex = 2;
			this.pictureBoxAdd.TabStop = false;
			this.pictureBoxAdd.Click += new System.EventHandler(this.pictureBoxAdd_Click);
			// 
			// pictureBoxSave
			// 
			this.pictureBoxSave.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.pictureBoxSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxSave.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSave.Image")));
			this.pictureBoxSave.Location = new System.Drawing.Point(310, 40);
			this.pictureBoxSave.Name = "pictureBoxSave";
			this.pictureBoxSave.Size = new System.Drawing.Size(33, 22);
			this.pictureBoxSave.TabIndex = 22;
			this.pictureBoxSave.TabStop = false;
			this.pictureBoxSave.Click += new System.EventHandler(this.pictureBoxSave_Click);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_cardpaymanager";
			this.dw_list.LibraryList = "E:\\Project\\유리트 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_list.Location = new System.Drawing.Point(7, 67);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_list.Size = new System.Drawing.Size(337, 153);
			this.dw_list.TabIndex = 23;
			this.dw_list.Text = "dataWindowControl1";
			this.toolTip1.SetToolTip(this.dw_list, "결제일, 결제은행, 결제금을 관리하실 수 있습니다");
			this.dw_list.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_list_ItemFocusChanged);
			this.dw_list.RowFocusChanged += new Sybase.DataWindow.RowFocusChangedEventHandler(this.dw_list_RowFocusChanged);
			this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			// 
			// textBoxMoney
			// 
			this.textBoxMoney.Location = new System.Drawing.Point(211, 263);
			this.textBoxMoney.Multiline = true;
			this.textBoxMoney.Name = "textBoxMoney";
			this.textBoxMoney.Size = new System.Drawing.Size(57, 20);
			this.textBoxMoney.TabIndex = 24;
			this.textBoxMoney.Text = "선결제금";
			this.textBoxMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip1.SetToolTip(this.textBoxMoney, "선결제 금액을 입력합니다");
			this.textBoxMoney.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMoney_KeyPress);
			this.textBoxMoney.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxMoney_KeyUp);
			// 
			// textBoxDate
			// 
			this.textBoxDate.Location = new System.Drawing.Point(7, 263);
			this.textBoxDate.Multiline = true;
			this.textBoxDate.Name = "textBoxDate";
			this.textBoxDate.Size = new System.Drawing.Size(69, 20);
			this.textBoxDate.TabIndex = 25;
			this.textBoxDate.Text = "선결제일";
			this.textBoxDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip1.SetToolTip(this.textBoxDate, "선결제를 한 일자를 설정합니다");
			this.textBoxDate.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxDate_MouseDown);
			this.textBoxDate.Enter += new System.EventHandler(this.textBoxDate_Enter);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(227)), ((System.Byte)(255)), ((System.Byte)(233)));
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.Location = new System.Drawing.Point(7, 231);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(44, 22);
			this.label1.TabIndex = 26;
			this.label1.Text = "선결제";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(10, 45);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(292, 14);
			this.label3.TabIndex = 28;
			this.label3.Text = "결제일, 통장, 금액 등을 조정하실 수 있습니다.";
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.ForeColor = System.Drawing.Color.White;
			this.label4.Location = new System.Drawing.Point(10, 9);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(289, 14);
			this.label4.TabIndex = 29;
			this.label4.Text = "통장에서 결제되는 일자와 금액입니다.";
			this.label4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBg_MouseMove);
			this.label4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBg_MouseDown);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(55, 235);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(295, 15);
			this.label2.TabIndex = 30;
			this.label2.Text = "상단 목록에서 선결제 할 결제금을 선택해주십시오";
			// 
			// comboBoxBank
			// 
			this.comboBoxBank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBank.Location = new System.Drawing.Point(77, 263);
			this.comboBoxBank.Name = "comboBoxBank";
			this.comboBoxBank.Size = new System.Drawing.Size(133, 20);
			this.comboBoxBank.TabIndex = 31;
			// 
			// comboBoxBankID
			// 
			this.comboBoxBankID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBankID.Location = new System.Drawing.Point(172, 232);
			this.comboBoxBankID.Name = "comboBoxBankID";
			this.comboBoxBankID.Size = new System.Drawing.Size(133, 20);
			this.comboBoxBankID.TabIndex = 32;
			this.comboBoxBankID.Visible = false;
			// 
			// FormCardPayManager
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(350, 299);
			this.Controls.Add(this.comboBoxBankID);
			this.Controls.Add(this.comboBoxBank);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBoxDate);
			this.Controls.Add(this.textBoxMoney);
			this.Controls.Add(this.dw_list);
			this.Controls.Add(this.pictureBoxSave);
			this.Controls.Add(this.pictureBoxAdd);
			this.Controls.Add(this.pictureBoxClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormCardPayManager";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormCardPayManager";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBg_MouseDown);
			this.Load += new System.EventHandler(this.FormCardPayManager_Load);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBg_MouseMove);
			this.ResumeLayout(false);

		}
		#endregion

		private void pictureBoxClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void FormCardPayManager_Load(object sender, System.EventArgs e)
		{
			loadCardList();
		}

		/// <summary>
		/// Fills the bankid dropdown child of dw_list and both combo boxes from bankTable in
		/// bankOrder order. Each bank is added to all three lists in the same pass, so combo index
		/// i matches child row i.
		/// </summary>
		private void loadBankList()
		{
			DataWindowChild ldwc_child;

			ldwc_child = dw_list.GetChild("bankid");
			comboBoxBank.Items.Clear();
            comboBoxBank.Items.Add("선결제 통장 선택");
            comboBoxBankID.Items.Clear();
            comboBoxBankID.Items.Add("0");

            int li_rows = 0;
            // Records whether the connection was closed on entry.
            bool lb_conn = false;
			string ls_sql;

			if ( oleDbConnection1.State == System.Data.ConnectionState.Closed )
				lb_conn = true;
			
			if ( lb_conn )
				oleDbConnection1.Open();

			try
			{
				ls_sql  = " select ";
				ls_sql += "		bankID, bankName ";
				ls_sql += "	from ";
				ls_sql += "		bankTable ";
				ls_sql += " order by ";
				ls_sql += "		bankOrder asc";
				oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
    
				OleDbDataReader myReader = oleDbCommand1.ExecuteReader();

				// Clears the dropdown child so that repeated loads do not duplicate banks.
				ldwc_child.Reset();

				while(myReader.Read())
				{
					// InsertRow(0) appends the new row at the end, which keeps the bankOrder
					// sequence.
					li_rows = ldwc_child.InsertRow(0);
					ldwc_child.SetItemDouble(li_rows, "bankID", System.Convert.ToDouble(myReader.GetInt32(0)));
					ldwc_child.SetItemString(li_rows, "bankName", myReader.GetString(1));
                    comboBoxBankID.Items.Add(myReader.GetInt32(0).ToString());
					comboBoxBank.Items.Add(myReader.GetString(1));
				}
				//insert default value
				if (ldwc_child.RowCount > 0)
				{
					ldwc_child.SetRow(1);
				}
				
				myReader.Close();
				oleDbCommand1.Dispose();
			}
			catch(Exception e)
			{
				// Any database error is swallowed, so the lists keep whatever rows were added
				// before the failure.
				string s = e.Message;				
			}

			if ( lb_conn == false )
				oleDbConnection1.Close();
			dw_list.AcceptText();
			dw_list.Refresh();
		}
		/// <summary>
		/// Rebuilds dw_list with the card's entries whose date is today or later. It sorts them by
		/// date, selects the first one and syncs the bank combo to it. The connection is closed
		/// afterwards.
		/// </summary>
		private void loadCardList()
		{
			string ls_sql = "";
			int li_rows = 0;

			loadBankList();

			ls_sql  = " select ";
			ls_sql += "		bankdetailid, bankid, bankDate, bankDateDay, bankMoney ";
			ls_sql += "	from ";
			ls_sql += "		bankDetail ";
			ls_sql += "	where ";
			ls_sql += "		cardid = " + ii_cardid.ToString();
			// bankDate holds a 6-character year-month and bankDateDay a 2-character day, so their
			// concatenation is a yyyyMMdd string compared as text against is_today.
			ls_sql += "		and bankDate + bankDateDay >= @today";

			if ( this.oleDbConnection1.State == System.Data.ConnectionState.Closed )
				oleDbConnection1.Open();

			oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			// OleDb binds parameters by position, not by name; the @today placeholder just marks
			// where the single value goes.
			oleDbCommand1.Parameters.Add("@today", is_today);
    
			OleDbDataReader myReader = oleDbCommand1.ExecuteReader();
			
			ib_dwRetrieve = true;
			dw_list.Reset();

			while(myReader.Read())
			{
				li_rows = dw_list.InsertRow(0);
				dw_list.SetItemDouble(li_rows, "bankdetailid", System.Convert.ToDouble(myReader.GetInt32(0)));
				dw_list.SetItemDouble(li_rows, "bankid", System.Convert.ToDouble(myReader.GetInt32(1)));
				// paydate stores the full 8-character yyyyMMdd, which later code splits back into
				// Substring(0, 6) and Substring(6, 2).
				dw_list.SetItemString(li_rows, "paydate", myReader.GetString(2) + myReader.GetString(3));
				dw_list.SetItemDouble(li_rows, "paymoney", System.Convert.ToDouble(myReader.GetInt32(4)));
			}

			myReader.Close();
			oleDbCommand1.Dispose();

			if ( dw_list.RowCount > 0 )
			{
				// Sorting the text dates ascending puts the earliest payment first, because
				// yyyyMMdd strings order the same way as the dates.
				dw_list.SetSort("paydate a");
				dw_list.Sort();
				dw_list.SetRow(1);
				dw_list.SelectRow(1, true);
				dw_list.Focus();
				dw_list.SetColumn("paymoney");

                int li_bankid = System.Convert.ToInt32( dw_list.GetItemDouble(1, "bankid") );
                int li_index = comboBoxBankID.Items.IndexOf(li_bankid.ToString());
                // IndexOf returns -1 for an unknown bank and 0 for id "0"; both fall back to the
                // placeholder entry.
                if ( li_index > 0 )
                    comboBoxBank.SelectedIndex = li_index;
                else
                    comboBoxBank.SelectedIndex = 0;
			}
			ib_dwRetrieve = false;
			dw_list.Refresh();
			oleDbConnection1.Close();
		}

		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			// Marks the edited row dirty; pictureBoxSave_Click and pictureBoxAdd_Click both look
			// for 'U' marks.
			dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
		}

		/// <summary>
		/// Moves the highlight from the old row to the new one; each SelectRow call is guarded to
		/// stay within 1..RowCount.
		/// </summary>
		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if ( ib_dwRetrieve == true ) return;
			
			if ( dw_list.CurrentRow > 0 && dw_list.CurrentRow < dw_list.RowCount+1 )
				dw_list.SelectRow(e.CurrentRowNumber, false);
			if ( e.NewRowNumber > 0 && e.NewRowNumber < dw_list.RowCount+1 )
				dw_list.SelectRow(e.NewRowNumber, true);
		}

		/// <summary>
		/// Keeps comboBoxBank showing the bank of the newly focused row, using the same lookup as
		/// loadCardList.
		/// </summary>
		private void dw_list_RowFocusChanged(object sender, Sybase.DataWindow.RowFocusChangedEventArgs e)
		{
			if ( ib_dwRetrieve == true ) return;
			if ( e.RowNumber < 1 ) return;

            int li_bankid = System.Convert.ToInt32( dw_list.GetItemDouble(e.RowNumber, "bankid") );
            int li_index = comboBoxBankID.Items.IndexOf(li_bankid.ToString());
            
            if ( li_index > 0 )
                comboBoxBank.SelectedIndex = li_index;
            else
                comboBoxBank.SelectedIndex = 0;
		}

		/// <summary>
		/// Hands focus to pictureBoxAdd on entry, so the date is set through the calendar opened in
		/// textBoxDate_MouseDown rather than typed.
		/// </summary>
		private void textBoxDate_Enter(object sender, System.EventArgs e)
		{
			pictureBoxAdd.Focus();
		}

		private void pictureBoxBg_MouseLeave(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Places the form so that the grabbed point stays under the cursor. For example, a cursor
		/// at screen (500, 300) with a stored offset of (40, 10) puts the form at (460, 290).
		/// </summary>
		private void pictureBoxBg_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if ( e.Button == MouseButtons.Left )
			{
				int li_left, li_top;
				
				li_left = System.Windows.Forms.Control.MousePosition.X - this.ipt_mousePoint.X;
				li_top = System.Windows.Forms.Control.MousePosition.Y - this.ipt_mousePoint.Y;
				this.SetDesktopLocation(li_left, li_top);
			}
		}

		private void pictureBoxBg_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.ipt_mousePoint = new System.Drawing.Point(e.X, e.Y);
		}

		private void textBoxMoney_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Lets only digits and backspace (char 8) through; every other key is discarded.
			if ( !(Char.IsDigit(e.KeyChar) || e.KeyChar == 8) )
				e.Handled = true;
		}

		/// <summary>
		/// Reformats the amount with thousands separators after each key. Text that fails to parse,
		/// such as an empty box, becomes "0".
		/// </summary>
		private void textBoxMoney_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				int li_cost = 0;
				try
				{
					li_cost = System.Convert.ToInt32(textBoxMoney.Text.Replace(",", ""));
				}
				catch ( Exception e1 )
				{
					string ls_error;
					ls_error = e1.Message;
					li_cost = 0;
				}
				int li_selstart = textBoxMoney.SelectionStart;
				int li_len = textBoxMoney.Text.Length;
				textBoxMoney.Text = String.Format("{0:#,##0}", li_cost);
				// If formatting added a separator, the caret moves right by one to stay after the
				// typed digit; for example, "1234" with the caret at 4 becomes "1,234" with the
				// caret at 5.
				if ( li_len < textBoxMoney.Text.Length ) ++li_selstart;
				textBoxMoney.SelectionStart = li_selstart;
			}
			catch ( System.Exception e2 )
			{
				System.Windows.Forms.MessageBox.Show(e2.Message);
			}
		}

		private void textBoxDate_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Lanrerel.FormCalendar lw_cal = new Lanrerel.FormCalendar("C", this.is_today);
			
			lw_cal.ShowDialog();
			if ( lw_cal.getApplyChecked() == true )
			{
				string ls_date;
				ls_date = lw_cal.getSelectedDateShortForm();
				// Turns the 8-character calendar result into yyyy/MM/dd, the 10-character form
				// that pictureBoxAdd_Click requires.
				this.textBoxDate.Text = ls_date.Substring(0, 4) + "/" + ls_date.Substring(4, 2) + "/" + ls_date.Substring(6, 2);
			}
		
		}

		/// <summary>
		/// Maps an English DayOfWeek name to 0 for Sunday through 6 for Saturday, and returns -1
		/// for anything else.
		/// </summary>
		private int getWeek(string as_str)
		{
			switch ( as_str )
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
				default:
					return -1;
			}
		}

		/// <summary>
		/// Records a prepayment against the selected entry. It validates in this order: a bank is
		/// chosen, the date is set, the amount parses, there are no unsaved edits, a row is
		/// selected, and the amount does not exceed the original. After the user confirms, it
		/// inserts the prepayment and then reduces or removes the original entry.
		/// </summary>
		private void pictureBoxAdd_Click(object sender, System.EventArgs e)
		{
			if ( comboBoxBank.SelectedIndex < 1 )
			{
				MessageBox.Show("선결제를 할 결제 통장을 선택해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			int li_cost = -1;
			int li_ori_cost = 0;
			int li_diff = 0;
			int li_bankdetailId = 0;
			int li_left_cost = 0;
			string ls_paydate = textBoxDate.Text.Replace("/", "");
			string ls_sql = "";
			string ls_bankDate = "";
			string ls_msg = "";
			string ls_errmsg = "";
			string ls_cost = "";
            // Reads the bank id from the hidden combo at the same index as the visible selection.
            int li_bankid = System.Convert.ToInt32(comboBoxBankID.Items[comboBoxBank.SelectedIndex].ToString());
            int li_pos;
            string ls_card_name = "";

			dw_list.AcceptText();
			if ( textBoxDate.Text.Length != 10 )
			{
				MessageBox.Show("선결제가 있었던 일자를 설정해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			try
			{
				li_cost = System.Convert.ToInt32(textBoxMoney.Text.Replace(",", ""));
			}
			catch ( Exception e1 )
			{
				string s = e1.Message;				
				// A value that cannot be parsed becomes -1 and is rejected below; an amount of 0
				// passes this check.
				li_cost = -1;
			}

			if ( li_cost < 0 )
			{
				MessageBox.Show("선결제 금액을 입력해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			
			// Unsaved edits must be saved first, because the original entry is later reduced or
			// deleted directly in the database by its bankdetailid.
			if ( dw_list.FindRow("row_status = 'U'", 1, dw_list.RowCount) > 0 )
			{
				MessageBox.Show("선결제를 하려는 원본 카드 결제금에서 정정된 내용이 있습니다.\r\n\r\n상단의 저장을 눌러서 우선 저장 후 다시 선결제를 진행해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if ( dw_list.CurrentRow < 1 )
			{
				MessageBox.Show("카드 결제금 목록에서 선결제를 할 내역을 선택해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			li_ori_cost = System.Convert.ToInt32(dw_list.GetItemDouble(dw_list.CurrentRow, "paymoney"));
			
			if ( li_cost > li_ori_cost )
			{
				// ToString("n") adds two decimals, so dropping the last three characters leaves
				// the grouped whole amount; for example, 12345 gives "12,345.00" and then
				// "12,345".
				ls_cost = li_ori_cost.ToString("n");
				li_diff = ls_cost.Length - 3;
				ls_msg = "원래 결제 예정 금액인 " + ls_cost.Substring(0, li_diff) + " 원보다 더 많은 금액인 ";

				ls_cost = li_cost.ToString("n");
				li_diff = ls_cost.Length - 3;
				ls_msg += ls_cost.Substring(0, li_diff) + " 원을 선결제 요청하셨습니다.\r\n\r\n";
				ls_msg += "선결제 금액을 조정후 다시 선결제 추가를 클릭해주십시오.";
				MessageBox.Show(ls_msg, "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Amount still due on the original date; for example, an original of 300000 with a
			// prepayment of 100000 leaves 200000.
			li_left_cost = li_ori_cost - li_cost;

			ls_bankDate = dw_list.GetItemString(dw_list.CurrentRow, "paydate");
			ls_msg  = ls_bankDate.Substring(0, 4) + " 년 " + ls_bankDate.Substring(4, 2) + " 월 " + ls_bankDate.Substring(6, 2) + " 일의 결제금인 ";
			ls_cost = li_ori_cost.ToString("n");
			li_diff = ls_cost.Length - 3;
			ls_msg += ls_cost.Substring(0, li_diff) + " 원에 대한 선결제를 설정하려합니다.\r\n\r\n";
			ls_msg += "선결제를 하려는 금액은 ";
			ls_cost = li_cost.ToString("n");
			li_diff = ls_cost.Length - 3;
			ls_msg += ls_cost.Substring(0, li_diff) + " 원으로써 ";
			ls_msg += ls_paydate.Substring(0, 4) + " 년 " + ls_paydate.Substring(4, 2) + " 월 " + ls_paydate.Substring(6, 2) + " 일에 선결제를 설정합니다. \r\n\r\n";
			ls_msg += "선결제를 처리할 출금 은행 계좌는 현재 결제금 목록에 선택된 은행으로 자동 설정됩니다.\r\n\r\n";
			ls_cost = li_left_cost.ToString("n");
			li_diff = ls_cost.Length - 3;
			ls_msg += "선결제 처리후 " + ls_bankDate.Substring(0, 4) + " 년 " + ls_bankDate.Substring(4, 2) + " 월 " + ls_bankDate.Substring(6, 2) + " 일에 남는 카드 결제금은 " + ls_cost.Substring(0, li_diff) + " 원입니다.\r\n\r\n\r\n\r\n";
			ls_msg += "선결제를 진행하시겠습니까 ?";

			if ( MessageBox.Show(ls_msg, "유리트", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No ) return;

			if ( this.oleDbConnection1.State == System.Data.ConnectionState.Closed )
				oleDbConnection1.Open();
			
			ls_card_name = "";
			ls_sql = " select ";
			ls_sql += "		cardMemo ";
			ls_sql += "	from ";
			ls_sql += "		cardTable ";
			ls_sql += "	where ";
			ls_sql += "		cardid = " + ii_cardid.ToString();
			oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			// Fetches the card's memo to build the description of the new prepayment row.
			ls_card_name = oleDbCommand1.ExecuteScalar().ToString();
			oleDbCommand1.Dispose();

			DateTime ld_datetime = new DateTime(System.Convert.ToInt32(ls_paydate.Substring(0, 4)), System.Convert.ToInt32(ls_paydate.Substring(4, 2)), System.Convert.ToInt32(ls_paydate.Substring(6, 2)));
			ls_sql  = " insert ";
			ls_sql += "	into bankDetail ";
			ls_sql += "		(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, treeID, cardid) ";
			ls_sql += "	values ";
			ls_sql += "		(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @treeID, @cardid) ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@bankID", li_bankid);
			// The date is stored split the same way as the rows read by loadCardList: year-month
			// in bankDate and the day in bankDateDay.
			oleDbCommand1.Parameters.Add("@bankDate", ls_paydate.Substring(0, 6));
			// The weekday is computed from the prepayment date and stored as a 0 to 6 string.
			oleDbCommand1.Parameters.Add("@bankWeek", this.getWeek(ld_datetime.DayOfWeek.ToString()).ToString());
			oleDbCommand1.Parameters.Add("@bankMoney", li_cost);
			oleDbCommand1.Parameters.Add("@bankType", 2);  //선결제는 종류가 모두 2번이다.
			oleDbCommand1.Parameters.Add("@bankMemo", "[선결제] " + ls_card_name + " 의 " + ls_bankDate.Substring(0, 4) + "/" + ls_bankDate.Substring(4, 2) + "/" + ls_bankDate.Substring(6, 2) + " 일 카드 결제금을 선결제" );
			oleDbCommand1.Parameters.Add("@bankDateDay", ls_paydate.Substring(6, 2));
			li_pos = -1;
			// treeID is set to -1 for prepayment rows.
			oleDbCommand1.Parameters.Add("@treeID", li_pos);
			// The parameters are added in the same order as the VALUES list, which is what
			// positional OleDb binding depends on.
			oleDbCommand1.Parameters.Add("@cardID", ii_cardid);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			li_bankdetailId = System.Convert.ToInt32(dw_list.GetItemDouble(dw_list.CurrentRow, "bankdetailid"));
			// A full prepayment (remaining 0) removes the original entry; otherwise its amount is
			// lowered to the remainder.
			if ( li_left_cost == 0 )
			{
				ls_sql  = " delete from ";
				ls_sql += "		bankDetail ";
				ls_sql += "	where ";
				ls_sql += "		bankdetailID = @bankdetailID ";
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@bankdetailID", li_bankdetailId);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
			}
			else
			{
				ls_sql  = " update ";
				ls_sql += "		bankDetail ";
				ls_sql += "	set ";
				ls_sql += "		bankMoney = @bankMoney ";
				ls_sql += "	where ";
				ls_sql += "		bankdetailID = @bankdetailID ";
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@bankMoney", li_left_cost);
				oleDbCommand1.Parameters.Add("@bankdetailID", li_bankdetailId);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
			}
			
			oleDbConnection1.Close();
			// Reloads the list so that the reduced or removed entry appears, then resets both
			// inputs to their prompt texts.
			this.loadCardList();
			ls_errmsg = "선결제 입력이 저장되었습니다.\r\n\r\n[통장 관리] 메뉴에서 확인해주시기 바랍니다.";
			MessageBox.Show(ls_errmsg, "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			this.textBoxDate.Text = "일자 설정"; //YYYY/MM/DD
			this.textBoxMoney.Text = "선결제액"; //숫자만 입력후 후처리
		}

        /// <summary>
        /// Opens the calendar when the paydate cell gains focus, writes the chosen yyyyMMdd into it
        /// and marks the row dirty. During a reload this is skipped, because loadCardList itself
        /// moves focus to a column.
        /// </summary>
        private void dw_list_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
        {

            if (this.ib_dwRetrieve == true) return;
            
            if ( e.ColumnName == "paydate" )
            {
                Lanrerel.FormCalendar lw_cal = new Lanrerel.FormCalendar("C", this.is_today);
		
                lw_cal.ShowDialog();
                if ( lw_cal.getApplyChecked() == true )
                {
                    dw_list.SetItemString(dw_list.CurrentRow, "paydate", lw_cal.getSelectedDateShortForm());
                    dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
                }
            }
             
        }

        /// <summary>
        /// Writes the edited rows back to bankDetail after checking that at least one row is marked
        /// 'U'.
        /// </summary>
        private void pictureBoxSave_Click(object sender, System.EventArgs e)
        {
            string ls_sql = "";
            string ls_bankdate = "";
            int li_rc = 0;
            int li_i = 1;

            dw_list.AcceptText();
            if ((li_rc = dw_list.FindRow("row_status = 'U'", 1, dw_list.RowCount)) < 1)
            {
                MessageBox.Show("저장할 내용이 없습니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
                oleDbConnection1.Open();


            for (li_i = 1; li_i < dw_list.RowCount + 1; li_i++)
            {
                // Every row whose row_status is not exactly "N" is written back, not only the rows
                // marked 'U'.
                if (dw_list.GetItemString(li_i, "row_status") == "N") continue;

                ls_bankdate = dw_list.GetItemString(li_i, "paydate");
                ls_sql = " update ";
                ls_sql += "		bankDetail ";
                ls_sql += "	set ";
                ls_sql += "		bankDate = @bankDate, ";
                ls_sql += "		bankDateDay = @bankDateDay, ";
                ls_sql += "		bankMoney = @bankMoney, ";
                ls_sql += "		bankid = @bankid ";
                ls_sql += "	where ";
                ls_sql += "		bankdetailID = @bankdetailID ";
                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                // The 8-character paydate is split back into its 6-character year-month and
                // 2-character day columns.
                oleDbCommand1.Parameters.Add("@bankDate", ls_bankdate.Substring(0, 6));
                oleDbCommand1.Parameters.Add("@bankDateDay", ls_bankdate.Substring(6, 2));
                oleDbCommand1.Parameters.Add("@bankMoney", dw_list.GetItemDouble(li_i, "paymoney"));
                oleDbCommand1.Parameters.Add("@bankid", dw_list.GetItemDouble(li_i, "bankid"));
                oleDbCommand1.Parameters.Add("@bankdetailID", dw_list.GetItemDouble(li_i, "bankdetailid"));
                oleDbCommand1.ExecuteNonQuery();
                oleDbCommand1.Dispose();
            }


            oleDbConnection1.Close();
            // Rebuilds the rows from the database, which also drops the 'U' marks on the saved
            // rows.
            this.loadCardList();
            MessageBox.Show("저장이 완료되었습니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
	}
}
