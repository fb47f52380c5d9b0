/*
 * Shows a borderless, draggable pop-up that lists account balances in a DataWindow, read from a
 * Jet database whose folder the constructor picks. The four-argument constructor sets the list
 * type (21 or 22), the date range and the database path. Load then places the form beside the
 * cursor and calls loadList, which reads the rows from bankTable (and, for type 21, from
 * insureTable) and fills each amount through getBankMoney or getInsureTotal. Edits are tracked in
 * a row_status column (I, U, D, F, N). labelDelete_Click and labelSave_Click read that column to
 * write spotTable, after which the list is reloaded and checkSave reports true.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using Sybase.DataWindow;

namespace valteRen
{
	/// <summary>
	/// FormMiniNoteBank에 대한 요약 설명입니다.
	/// </summary>
	public class FormMiniNoteBank : System.Windows.Forms.Form
	{
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.Label labelNotice;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.PictureBox pictureBoxClose;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// Cursor offset inside pictureBox1, captured on mouse down and subtracted during a drag to
		/// move the form.
		/// </summary>
		private System.Drawing.Point ipt_mousePoint;
		/// <summary>
		/// List type from the constructor; 21 and 22 select the queries in loadList, and any other
		/// value makes loadList fill nothing.
		/// </summary>
		private int ii_type;
		/// <summary>
		/// Range bounds compared as text against the concatenated date columns in getBankMoney and
		/// getInsureTotal; null is sent as an empty string.
		/// </summary>
		private String is_dateStart = "";
		private String is_dateTo = "";
		private String is_storageLocation = "";
		/// <summary>
		/// Set only after labelSave_Click has written everything; read through checkSave.
		/// </summary>
		private bool ib_save;
		private OleDbConnection oleDbConnection1;
		private OleDbCommand oleDbCommand1;
		private System.Windows.Forms.Label labelAdd;
		private System.Windows.Forms.Label labelDelete;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button buttonRefresh;
		/// <summary>
		/// Second connection used by getInsureTotal, so its query can run while loadList still has
		/// a reader open on oleDbConnection1.
		/// </summary>
		private OleDbConnection oleDbConnection2;
		private OleDbCommand oleDbCommand2;

		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Leaves both connection strings unset; only the four-argument constructor points the form
		/// at a database.
		/// </summary>
		public FormMiniNoteBank()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			dw_list.SetRedrawOn();
		}
		/// <summary>
		/// A storage location of "C" means the database lies in the program's startup folder; any
		/// other value is taken as the folder path itself. The DataWindow library is always loaded
		/// from the startup folder.
		/// </summary>
		public FormMiniNoteBank(String as_storageLocation, int ai_type, String as_dateStart, String as_dateTo)
		{
			//
			// 지원에 필요합니다.
			InitializeComponent();
			is_dateStart = as_dateStart;
			is_dateTo = as_dateTo;
			is_storageLocation = as_storageLocation;
			
			string href = "";
			string crap = Application.StartupPath;
			if(as_storageLocation == "C")
			{
				href = crap;
			}
			else
			{
				href = as_storageLocation;
			}
			dw_list.LibraryList = crap + "\\yuritdw.pbl";
			dw_list.SetRedrawOn();
			ii_type = ai_type;
			// Both types use the same DataWindow object; only the title differs here, and loadList
			// chooses different rows.
			if(ai_type == 21)
			{
				dw_list.DataWindowObject = "dw_mininote_bank";
				labelTitle.Text = "적금 통장과 저축성 보험 목록"; 
			}
			if(ai_type == 22)
			{
				dw_list.DataWindowObject = "dw_mininote_bank";
				labelTitle.Text = "펀드/주식 계좌별 잔액 목록"; 
			}
			// 잔액 목록(21, 22)은 보기만 한다: 추가, 삭제, 저장(spotTable 에 쓴다)을 감춘다.
			labelAdd.Visible = labelDelete.Visible = labelSave.Visible = false;

			// Both connections open the same file; they are kept separate so two commands can be
			// active at once.
			oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
				"Data Source=\"" + href + "\\lanrerelData.mdb\";User ID=Admin";
			oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
				"Data Source=\"" + href + "\\lanrerelData.mdb\";User ID=Admin";

			// Provisional position; FormMiniNoteBank_Load places the form again relative to the
			// cursor.
			SetDesktopLocation(Control.MousePosition.X-400, Control.MousePosition.Y-20);
		}

		/// <summary>
		/// 사용중인 모든 리소스를 정리합니다.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormMiniNoteBank));
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.labelNotice = new System.Windows.Forms.Label();
			this.labelTitle = new System.Windows.Forms.Label();
			this.pictureBoxClose = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.labelAdd = new System.Windows.Forms.Label();
			this.labelDelete = new System.Windows.Forms.Label();
			this.labelSave = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.buttonRefresh = new System.Windows.Forms.Button();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
			this.SuspendLayout();
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_mininote_bank";
			this.dw_list.LibraryList = "E:\\Project\\가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_list.Location = new System.Drawing.Point(2, 64);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.VerticalHorizontal;
			this.dw_list.Size = new System.Drawing.Size(272, 266);
			this.dw_list.TabIndex = 19;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.RowFocusChanged += new Sybase.DataWindow.RowFocusChangedEventHandler(this.dw_list_RowFocusChanged);
			this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			// 
			// labelNotice
			// 
			this.labelNotice.BackColor = System.Drawing.Color.Lavender;
			this.labelNotice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelNotice.Location = new System.Drawing.Point(26, 188);
			this.labelNotice.Name = "labelNotice";
			this.labelNotice.Size = new System.Drawing.Size(228, 21);
			this.labelNotice.TabIndex = 25;
			this.labelNotice.Text = "검색된 내용이 없습니다";
			this.labelNotice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelNotice.Visible = false;
			this.labelNotice.Click += new System.EventHandler(this.labelNotice_Click);
			// 
			// labelTitle
			// 
			this.labelTitle.BackColor = System.Drawing.Color.LightGray;
			this.labelTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelTitle.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.labelTitle.Location = new System.Drawing.Point(5, 37);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(197, 20);
			this.labelTitle.TabIndex = 24;
			this.labelTitle.Text = "예금 잔액 목록";
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pictureBoxClose
			// 
			this.pictureBoxClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxClose.BackgroundImage")));
			this.pictureBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxClose.Location = new System.Drawing.Point(256, 7);
			this.pictureBoxClose.Name = "pictureBoxClose";
			this.pictureBoxClose.Size = new System.Drawing.Size(13, 13);
			this.pictureBoxClose.TabIndex = 23;
			this.pictureBoxClose.TabStop = false;
			this.pictureBoxClose.Click += new System.EventHandler(this.pictureBoxClose_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(276, 370);
			this.pictureBox1.TabIndex = 22;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
			this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
			// 
			// labelAdd
			// 
			this.labelAdd.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelAdd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.labelAdd.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.labelAdd.Location = new System.Drawing.Point(5, 337);
			this.labelAdd.Name = "labelAdd";
			this.labelAdd.Size = new System.Drawing.Size(54, 22);
			this.labelAdd.TabIndex = 26;
			this.labelAdd.Text = "추 가";
			this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelAdd.Click += new System.EventHandler(this.labelAdd_Click);
			// 
			// labelDelete
			// 
			this.labelDelete.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelDelete.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDelete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.labelDelete.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.labelDelete.Location = new System.Drawing.Point(62, 337);
			this.labelDelete.Name = "labelDelete";
			this.labelDelete.Size = new System.Drawing.Size(54, 22);
			this.labelDelete.TabIndex = 27;
			this.labelDelete.Text = "삭 제";
			this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
			// 
			// labelSave
			// 
			this.labelSave.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelSave.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.labelSave.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.labelSave.Location = new System.Drawing.Point(216, 337);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(54, 22);
			this.labelSave.TabIndex = 28;
			this.labelSave.Text = "저 장";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
			// 
			// buttonRefresh
			// 
			this.buttonRefresh.BackColor = System.Drawing.Color.LightGray;
			this.buttonRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonRefresh.Location = new System.Drawing.Point(205, 36);
			this.buttonRefresh.Name = "buttonRefresh";
			this.buttonRefresh.Size = new System.Drawing.Size(66, 22);
			this.buttonRefresh.TabIndex = 29;
			this.buttonRefresh.Text = "새로 고침";
			this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
			// 
			// FormMiniNoteBank
			// 
			this.ClientSize = new System.Drawing.Size(276, 370);
			this.Controls.Add(this.buttonRefresh);
			this.Controls.Add(this.labelNotice);
			this.Controls.Add(this.dw_list);
			this.Controls.Add(this.labelSave);
			this.Controls.Add(this.labelDelete);
			this.Controls.Add(this.labelAdd);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.pictureBoxClose);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormMiniNoteBank";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormMiniNoteBank";
			this.TransparencyKey = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(128)));
			this.Load += new System.EventHandler(this.FormMiniNoteBank_Load);
			this.Activated += new System.EventHandler(this.FormMiniNoteBank_Activated);
			this.ResumeLayout(false);

		}
		#endregion

		private void labelNotice_Click(object sender, System.EventArgs e)
		{
		
		}
		/// <summary>
		/// Reports whether labelSave_Click has completed a save since this form was created.
		/// </summary>
		public bool checkSave()
		{
			return ib_save;
		}
		/// <summary>
		/// pictureBox1 sits at (0,0) and covers the whole client area, so the offset inside it
		/// equals the offset inside the form.
		/// </summary>
		private void pictureBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ipt_mousePoint = new Point(e.X, e.Y);
		}
		private void pictureBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only a left-button drag moves the form. Example: grabbed at (30, 10) with the cursor
			// now at screen (500, 300), the form's corner goes to (470, 290).
			if(e.Button == MouseButtons.Left)
			{
				int set_X, set_Y;
				set_X = Control.MousePosition.X - ipt_mousePoint.X;
				set_Y = Control.MousePosition.Y - ipt_mousePoint.Y;
				SetDesktopLocation(set_X, set_Y);
			}
		}
		private void pictureBoxClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// Puts the form left of the cursor and just below it, then keeps it on screen. Example:
		/// mouse (200, 900), form 276×370, working height 1040 gives X = 200−276−10 = −86, clamped
		/// to 10, and Y = 905; since 905+370 exceeds 1040, Y becomes 1040−370−10 = 660.
		/// </summary>
		private void FormMiniNoteBank_Load(object sender, System.EventArgs e)
		{
			int set_X, set_Y;

			set_X = Control.MousePosition.X - this.Width - 10;
			set_Y = Control.MousePosition.Y + 5;

			if(set_Y + this.Height > Screen.PrimaryScreen.WorkingArea.Height)
			{
				set_Y = Screen.PrimaryScreen.WorkingArea.Height - this.Height-10;
			}
			if(set_X < 0)
			{
				set_X = 10;
			}
			SetDesktopLocation(set_X, set_Y);
			this.loadList();
		}
		/// <summary>
		/// Balance of one account from its first entry up to as_toDate. bankDate and bankDateDay
		/// are concatenated and compared as text against '00000000', so all date strings must share
		/// one fixed-width format for the range to hold. Rows with bankType 1 add bankMoney and
		/// every other type subtracts it; for example, entries (5000, 1) and (2000, 2) give 3000.
		/// Opens oleDbConnection1 if it is closed and closes it before returning.
		/// </summary>
		private long getRemainedMoney(int ai_bank, String as_toDate)
		{
			String ls_s_sql;
			long ll_total = 0;

			if(oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			ll_total = 0;
			ls_s_sql = 
				" select " +
				"		bankMoney, bankType " +
				"	from " +
				"		bankDetail " +
				"	where " +
				"		bankID = ?" + 
				"		and bankDate+bankDateDay between '00000000' and ?";
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_s_sql, oleDbConnection1);
			// OleDb binds ? placeholders by position, so parameters must be added in the order
			// they appear in the SQL; their names are not matched.
			oleDbCommand1.Parameters.AddWithValue("@bankID", ai_bank);
			oleDbCommand1.Parameters.AddWithValue("@toDate", as_toDate ?? "");
			OleDbDataReader oleDbDataReader1;
			oleDbDataReader1 = oleDbCommand1.ExecuteReader();
			while(oleDbDataReader1.Read())
			{
				if(oleDbDataReader1.GetInt32(1) == 1)
				{
					ll_total += oleDbDataReader1.GetInt32(0);
				}
				else
				{
					ll_total -= oleDbDataReader1.GetInt32(0);
				}
			}
			oleDbDataReader1.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			return ll_total;
		}
		/// <summary>
		/// Sum of noteValue for one insurance id within is_dateStart..is_dateTo, run on
		/// oleDbConnection2. When no rows match, SUM yields NULL, which ExecuteScalar returns as
		/// DBNull with empty text, so the result falls back to 0; a failing query also yields 0.
		/// </summary>
		private int getInsureTotal(int ai_iid)
		{
			String ls_s_sql = "";
			int ii_money = 0;
			String ls_area = "";

			if(oleDbConnection2.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection2.Open();
			}

			ls_s_sql = 
				" select " +
				"		sum (noteValue) " +
				"	from " +
				"		noteDetail " +
				"	where " +
				"		insureID = ?";
			ls_s_sql += 
				"		and noteDate + noteDateDay between ? and ? ";

			oleDbCommand2 = new System.Data.OleDb.OleDbCommand(ls_s_sql, oleDbConnection2);
			oleDbCommand2.Parameters.AddWithValue("@insureID", ai_iid);
			oleDbCommand2.Parameters.AddWithValue("@dateStart", is_dateStart ?? "");
			oleDbCommand2.Parameters.AddWithValue("@dateTo", is_dateTo ?? "");
			try
			{
				ls_area = oleDbCommand2.ExecuteScalar().ToString().Trim();
			}
			catch (Exception)
			{
				ls_area = "0";
			}
			oleDbCommand2.Dispose();
			oleDbConnection2.Close();

			if(ls_area.Trim() == "")
			{
				ls_area = "0";
			}

			ii_money = Convert.ToInt32(ls_area);

			return ii_money;
		}
		/// <summary>
		/// Same signed total as getRemainedMoney, but limited to the form's range
		/// is_dateStart..is_dateTo, with both bounds inclusive under text comparison.
		/// </summary>
		private long getBankMoney(int ai_bank)
		{
			String ls_s_sql;
			long ll_total = 0;

			if(oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			ll_total = 0;
			ls_s_sql = 
				" select " +
				"		bankMoney, bankType " +
				"	from " +
				"		bankDetail " +
				"	where " +
				"		bankID = ?";
			ls_s_sql += 
				"		and bankDate+bankDateDay between ? and ?";
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_s_sql, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@bankID", ai_bank);
			oleDbCommand1.Parameters.AddWithValue("@dateStart", is_dateStart ?? "");
			oleDbCommand1.Parameters.AddWithValue("@dateTo", is_dateTo ?? "");
			OleDbDataReader oleDbDataReader1;
			oleDbDataReader1 = oleDbCommand1.ExecuteReader();
			while(oleDbDataReader1.Read())
			{
				if(oleDbDataReader1.GetInt32(1) == 1)
				{
					ll_total += oleDbDataReader1.GetInt32(0);
				}
				else
				{
					ll_total -= oleDbDataReader1.GetInt32(0);
				}
			}
			oleDbDataReader1.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			return ll_total;
		}

		/// <summary>
		/// Rebuilds the grid for the current list type. Each block reads names, closes
		/// oleDbConnection1, and then fills each row's amount with getBankMoney, which opens and
		/// closes that connection once per row. Errors inside the try blocks are caught and only
		/// their message is kept locally, so the list keeps whatever rows were added before the
		/// error.
		/// </summary>
		private void loadList()
		{
			String ls_s_sql;
			int ii, ii_rewRow_No;
			long ll_money;
			bool lb_open = false;

			if(ii_type == 21)
			{
				// Changes the heading text object t_1 in the DataWindow for this list type.
				dw_list.Modify("t_1.text = '적금/보험'");
				ls_s_sql = 
					" select " +
					"		bankID, bankName " +
					"	from " +
					"		bankTable " +
					" where " +
					"		accountType = 1 " +
					"		and bankVisible = 1 " + 
					"		and bankStatus = 'Y' " + 
					" order by " +
					"		bankOrder asc";

				if(oleDbConnection1.State == System.Data.ConnectionState.Closed)
				{
					lb_open = true;
				}

				if(lb_open)
				{
					oleDbConnection1.Open();
				}

				try
				{
					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_s_sql, oleDbConnection1);
					OleDbDataReader oleDbDataReader1;
					oleDbDataReader1 = oleDbCommand1.ExecuteReader();
					// Reset runs only after ExecuteReader succeeds, so a failing query leaves the
					// previous rows in place.
					dw_list.Reset();
					// Redraw stays off until every amount is filled in, so the grid is not
					// repainted once per row.
					dw_list.SetRedrawOff();
					while(oleDbDataReader1.Read())
					{
						// InsertRow(0) appends, so the rows keep the bankOrder sort.
						ii_rewRow_No = dw_list.InsertRow(0);
						dw_list.SetItemDouble(ii_rewRow_No, "bankid", oleDbDataReader1.GetInt32(0));
						dw_list.SetItemString(ii_rewRow_No, "bankName", oleDbDataReader1.GetString(1));
					}
					oleDbDataReader1.Close();
					oleDbCommand1.Dispose();
			
				}
				catch (Exception ex)
				{
					String ls_m_error = ex.Message;
				}
				oleDbConnection1.Close();

				// Runs before the insurance rows are appended, so it covers only the bank rows,
				// which have a bankid.
				ii = 1;
				while(ii <= (dw_list.RowCount))
				{
					ll_money = getBankMoney(Convert.ToInt32(dw_list.GetItemDouble(ii, "bankID")));
					dw_list.SetItemDouble(ii, "noteMoney", Convert.ToDouble(ll_money));
					ii++;
				}

				// Groups by iid and iname, giving one row per pair; the summed itotal is read, but
				// the amount shown comes from getInsureTotal.
				ls_s_sql = 
					" select " +
					"		iid, sum (itotal), iname " +
					" from " +
					"		insureTable " +
					" where " +
					"		insuretype = 1 " +
					"		and insureStatus = 1 " +
					"	group by " +
					"		iid, iname ";

				if(oleDbConnection1.State == System.Data.ConnectionState.Closed)
				{
					lb_open = true;
				}

				if(lb_open)
				{
					oleDbConnection1.Open();
				}

				try
				{
					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_s_sql, oleDbConnection1);
					OleDbDataReader oleDbDataReader1;
					oleDbDataReader1 = oleDbCommand1.ExecuteReader();
					while(oleDbDataReader1.Read())
					{
						// Insurance rows get no bankid and are appended after all bank rows.
						ii_rewRow_No = dw_list.InsertRow(0);
						dw_list.SetItemString(ii_rewRow_No, "bankName", oleDbDataReader1.GetString(2));
						dw_list.SetItemDouble(ii_rewRow_No, "noteMoney", 
							getInsureTotal(oleDbDataReader1.GetInt32(0)));
					}
					oleDbDataReader1.Close();
					oleDbCommand1.Dispose();
			
				}
				catch (Exception ex)
				{
					String ls_m_error = ex.Message;
				}
				oleDbConnection1.Close();
				
				dw_list.SetRedrawOn();
				dw_list.Refresh();
			}
		
			// Type 22 lists accounts of accountType 3 or 4 and adds no insurance rows.
			if(ii_type == 22)
			{
				ls_s_sql = 
					" select " +
					"		bankID, bankName " +
					"	from " +
					"		bankTable " +
					" where " +
					"		(accountType = 3 or accountType = 4) " +
					"		and bankVisible = 1 " + 
					"		and bankStatus = 'Y' " +
					" order by " +
					"		bankOrder asc";

				if(oleDbConnection1.State == System.Data.ConnectionState.Closed)
				{
					lb_open = true;
				}

				if(lb_open)
				{
					oleDbConnection1.Open();
				}

				try
				{
					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_s_sql, oleDbConnection1);
					OleDbDataReader oleDbDataReader1;
					oleDbDataReader1 = oleDbCommand1.ExecuteReader();
					dw_list.Reset();
					dw_list.SetRedrawOff();
					while(oleDbDataReader1.Read())
					{
						ii_rewRow_No = dw_list.InsertRow(0);
						dw_list.SetItemDouble(ii_rewRow_No, "bankid", oleDbDataReader1.GetInt32(0));
						dw_list.SetItemString(ii_rewRow_No, "bankName", oleDbDataReader1.GetString(1));
					}
					oleDbDataReader1.Close();
					oleDbCommand1.Dispose();
				}
				catch (Exception ex)
				{
					String ls_m_error = ex.Message;
				}
				oleDbConnection1.Close();

				ii = 1;
				while(ii <= (dw_list.RowCount))
				{
					ll_money = getBankMoney(Convert.ToInt32(dw_list.GetItemDouble(ii, "bankID")));
					dw_list.SetItemDouble(ii, "noteMoney", Convert.ToDouble(ll_money));
					ii++;
				}
				dw_list.SetRedrawOn();
				dw_list.Refresh();
			}

			// The notice is shown only here; labelAdd_Click is where it is hidden again.
			if(dw_list.RowCount == 0)
			{
				labelNotice.Visible = true;
			}
		}
		/// <summary>
		/// Clears the current highlight, then inserts an empty row before row 1, at the top of the
		/// list.
		/// </summary>
		private void labelAdd_Click(object sender, System.EventArgs e)
		{
			if(dw_list.CurrentRow > 0)
			{
				dw_list.SelectRow(dw_list.CurrentRow, false);
			}
			dw_list.InsertRow(1);
			labelNotice.Visible = false;
		}
		/// <summary>
		/// Moves the highlight with the focus: the old row is unselected only when its number lies
		/// within 1..RowCount, and the new row is selected when its number is positive.
		/// </summary>
		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if(e.CurrentRowNumber < dw_list.RowCount+1 && e.CurrentRowNumber > 0 && dw_list.RowCount > 0)
			{
				dw_list.SelectRow(e.CurrentRowNumber, false);
			}
			if(e.NewRowNumber > 0 && dw_list.RowCount > 0)
			{
				dw_list.SelectRow(e.NewRowNumber, true);
			}
		}
		private void dw_list_RowFocusChanged(object sender, Sybase.DataWindow.RowFocusChangedEventArgs e)
		{
		
		}
		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			if(dw_list.GetItemString(e.RowNumber, "row_status") == "F")
			{
				return; 			
			}
			if(dw_list.GetItemString(e.RowNumber,"row_status") != "I")
			{
				dw_list.SetItemString(e.RowNumber, "row_status", "U");
			}
		}
		private void labelDelete_Click(object sender, System.EventArgs e)
		{
			if(dw_list.RowCount == 0)
			{
				MessageBox.Show("삭제할 자료가 없습니다.", "알림",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if(MessageBox.Show("정말로 삭제하시겠습니까 ?", "알림",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				return;
			}
			if(dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "I")
			{
				dw_list.DeleteRow(dw_list.CurrentRow);
				if(dw_list.RowCount > 0)
				{
					dw_list.SelectRow(dw_list.CurrentRow, true);
				}
				return;
			}
			// Set before the move because labelSave_Click counts a D mark in the Deleted buffer as
			// a change worth saving.
			dw_list.SetItemString(dw_list.CurrentRow, "row_status", "D");

			dw_list.RowsMove(dw_list.CurrentRow, dw_list.CurrentRow, 
				Sybase.DataWindow.DataBuffer.Primary, 
				dw_list, 1, Sybase.DataWindow.DataBuffer.Deleted);

			if(dw_list.RowCount == 1 && dw_list.GetItemString(1, "row_status") != "D")
			{
				dw_list.SelectRow(1, true);
			}
			MessageBox.Show("화면상으로 삭제가 되었습니다.\r\n\r\n[저장] 버튼 클릭시 실제로 자료에서 삭제됩니다.", "알림",
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
		/// <summary>
		/// Writes the grid to spotTable in stages: reject empty names, require at least one I, U or
		/// D row, reject duplicate names, then delete, insert and update. Afterwards every row is
		/// marked N, ib_save is set, and loadList rebuilds the grid.
		/// </summary>
		private void labelSave_Click(object sender, System.EventArgs e)
		{
			int ii = 0;
			int ii2 = 0;
			bool lb_do = false;
			long ll_spotid;
			String ls_s_sql = "";
			
			// AcceptText pushes a value still being edited into its row, so the checks below see
			// it.
			dw_list.AcceptText();
			if(dw_list.RowCount == 0 && dw_list.DeletedCount == 0)
			{
				return;
			}
			//==============================================================================================
			//검사 1 : 공백나는 내용이 있는지 확인
			ii = 1;
			while(ii <= dw_list.RowCount)
			{
				// Rows marked F skip both the change check and the name check.
				if(dw_list.GetItemString(ii,"row_status") == "F")
				{
					ii++;
					continue;
				}
				if(dw_list.GetItemString(ii, "row_status") == "I" || 
					dw_list.GetItemString(ii, "row_status") == "U")
				{
					lb_do = true;
				}
				// Both a null name and a blank name stop the save before anything is written.
				if(dw_list.IsItemNull(ii, "bankname"))
				{
					MessageBox.Show("현물 이름을 적지 않은 내역이 있습니다.\r\n\r\n내역 확인후 저장해주십시오.", "알림",
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				if(dw_list.GetItemString(ii, "bankname").Trim() == "")
				{
					MessageBox.Show("현물 이름을 적지 않은 내역이 있습니다.\r\n\r\n내역 확인후 저장해주십시오.", "알림",
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				ii++;
			}
			ii = 1;
			while(ii <= dw_list.DeletedCount)
			{
				if(dw_list.GetItemString(ii, "row_status", Sybase.DataWindow.DataBuffer.Deleted, true) == "D")
				{
					lb_do = true;
				}
				ii++;
			}

			if(lb_do == false)
			{
				MessageBox.Show("저장할 자료가 없습니다.", "알림",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// Compares every pair of names by exact string equality, so names differing only in
			// case or trailing spaces count as distinct. Example: three rows are compared as
			// (1,2), (1,3) and (2,3).
			if(dw_list.RowCount > 1)
			{
				ii = 1;
				while(ii <= (dw_list.RowCount))
				{
					ii2 = ii+1;
					while(ii2 <= (dw_list.RowCount))
					{
						if(dw_list.GetItemString(ii, "bankname") == dw_list.GetItemString(ii2, "bankname"))
						{
							MessageBox.Show("중복되는 현물 이름이 있습니다.\r\n\r\n확인후 저장해주십시오.", "알림",
								MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return;
						}
						ii2++;
					}
					ii++;
				}
			}

			// Each statement takes effect as it executes; all deletes run before the inserts and
			// updates.
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			ii = 1;
			// Every row in the Deleted buffer is removed from the database by its spotid.
			while(ii <= dw_list.DeletedCount)
			{
				ll_spotid = (long)dw_list.GetItemDouble(ii, "spotid", Sybase.DataWindow.DataBuffer.Deleted, true);
				ls_s_sql = 
					" delete " +
					"		from spotTable " +
					"	where " +
					"		spotid = @spotid";

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_s_sql, oleDbConnection1);
				oleDbCommand1.Parameters.AddWithValue("@spotid", ll_spotid);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
				ii++;
			}

			ii = 1;
			while(ii <= dw_list.RowCount)
			{
				if(dw_list.GetItemString(ii,"row_status") == "I")
				{
					ls_s_sql = 
						" insert " +
						" into spotTable " +
						"		(spotName, spotMoney) " +
						"	values " +
						"		(@spotName, @spotMoney) ";
					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_s_sql, oleDbConnection1);
					// Parameters go in placeholder order because OleDb matches them by position,
					// not by name.
					oleDbCommand1.Parameters.Add ("@spotname", dw_list.GetItemString(ii, "bankname"));
					oleDbCommand1.Parameters.Add ("@spotMoney", dw_list.GetItemDouble(ii, "notemoney"));
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();
				}
				else if(dw_list.GetItemString(ii,"row_status") == "U")
				{
					ll_spotid = (long)dw_list.GetItemDouble(ii, "spotid");
					ls_s_sql = 
						" update " +
						"		spotTable " +
						" set " +
						"		spotName = @spotName, " +
						"		spotMoney = @spotMoney " +
						"	where " +
						"		spotid = @spotid ";
					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_s_sql, oleDbConnection1);
					oleDbCommand1.Parameters.Add ("@spotname", dw_list.GetItemString(ii, "bankname"));
					oleDbCommand1.Parameters.Add ("@spotMoney", dw_list.GetItemDouble(ii, "notemoney"));
					// spotid is added last to match its place in the WHERE clause.
					oleDbCommand1.Parameters.Add ("@spotid", ll_spotid);
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();
				}
				ii++;
			}

			ii = 1;
			// Marks every row N so a later save does not write it again.
			while(ii <= dw_list.RowCount)
			{
				dw_list.SetItemString(ii, "row_status", "N");
				ii++;
			}
		
			MessageBox.Show("저장하였습니다.", "알림",
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			ib_save = true;
			this.loadList();
		}
		private void FormMiniNoteBank_Activated(object sender, System.EventArgs e)
		{
		
		}
		/// <summary>
		/// Reloads the list; once the query succeeds, any unsaved edits on screen are discarded.
		/// </summary>
		private void buttonRefresh_Click(object sender, System.EventArgs e)
		{
			this.loadList();
		}
	}
}
