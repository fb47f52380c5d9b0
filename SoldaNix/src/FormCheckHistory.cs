namespace SoldaNix {
	/// <summary>
	/// Summary description for FormCheckHistory.
	/// </summary>
	public class FormCheckHistory : System.Windows.Forms.Form{
		private System.Windows.Forms.PictureBox pictureBoxClose;
		private System.Drawing.Point ipt_desktopLocation;
		/// <summary>
		/// True while code is loading or adding rows, so dw_list_RowFocusChanging leaves the
		/// highlight alone. readHistory and labelAdd_Click set it and clear it when they finish.
		/// </summary>
		private bool ib_retrieve = true;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.Label labelAdd;
		private System.Windows.Forms.Label labelDelete;
		private System.Windows.Forms.Label labelSave;
		/// <summary>
		/// Car number from the constructor. It filters the SELECT and becomes c_no of every
		/// inserted row.
		/// </summary>
		private int ii_c_no;
		/// <summary>
		/// km value from the constructor, used as the default h_km of each newly added row.
		/// </summary>
		private int ii_km;
		private System.Windows.Forms.Label labelTitle;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Points the grid at the DataWindow library in the startup folder, which replaces the
		/// absolute path set in InitializeComponent, and points the connection at the database file
		/// in the same folder. The connection is only configured here; each data method opens it
		/// later.
		/// </summary>
		public FormCheckHistory( int ai_c_no, string as_name, int ai_km ){
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			string OleDbConnectionString;
			string ls_path;

			ls_path = System.Windows.Forms.Application.StartupPath;
			dw_list.LibraryList = ls_path + @"\soldanix.pbl";
			dw_list.DataWindowObject = "dw_car_check_history";
			
			OleDbConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_path + "\\soldaNixNote.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Database Password = YOUR_DATABASE_PASSWORD; Jet OLEDB:Global Bulk Transactions=1";
			oleDbConnection1.ConnectionString = OleDbConnectionString;

			dw_list.SetRedrawOn();

			ii_c_no = ai_c_no;
			ii_km = ai_km;

			// The title puts the car name in brackets in front of the fixed caption text.
			this.labelTitle.Text = "[" + as_name + "] 점검 일지";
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
		private void InitializeComponent(){
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( FormCheckHistory ) );
			this.pictureBoxClose = new System.Windows.Forms.PictureBox();
			this.labelTitle = new System.Windows.Forms.Label();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.labelAdd = new System.Windows.Forms.Label();
			this.labelDelete = new System.Windows.Forms.Label();
			this.labelSave = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pictureBoxClose
			// 
			this.pictureBoxClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxClose.BackgroundImage")));
			this.pictureBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxClose.Location = new System.Drawing.Point( 532, 7 );
			this.pictureBoxClose.Name = "pictureBoxClose";
			this.pictureBoxClose.Size = new System.Drawing.Size( 14, 13 );
			this.pictureBoxClose.TabIndex = 408;
			this.pictureBoxClose.TabStop = false;
			this.pictureBoxClose.Click += new System.EventHandler( this.pictureBoxClose_Click );
			// 
			// labelTitle
			// 
			this.labelTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelTitle.Location = new System.Drawing.Point( 8, 8 );
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size( 205, 14 );
			this.labelTitle.TabIndex = 409;
			this.labelTitle.Text = "labelTitle";
			this.labelTitle.MouseMove += new System.Windows.Forms.MouseEventHandler( this.FormCheckHistory_MouseMove );
			this.labelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler( this.FormCheckHistory_MouseDown );
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_car_check_history";
			this.dw_list.LibraryList = "E:\\Project\\유리트 차계부\\SoldaNix\\bin\\Debug\\soldanix.pbl";
			this.dw_list.Location = new System.Drawing.Point( 5, 54 );
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_list.Size = new System.Drawing.Size( 542, 331 );
			this.dw_list.TabIndex = 410;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler( this.dw_list_RowFocusChanging );
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler( this.dw_list_ItemChanged );
			// 
			// labelAdd
			// 
			this.labelAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelAdd.Image")));
			this.labelAdd.Location = new System.Drawing.Point( 316, 31 );
			this.labelAdd.Name = "labelAdd";
			this.labelAdd.Size = new System.Drawing.Size( 76, 20 );
			this.labelAdd.TabIndex = 411;
			this.labelAdd.Text = "새로 등록";
			this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelAdd.Click += new System.EventHandler( this.labelAdd_Click );
			// 
			// labelDelete
			// 
			this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
			this.labelDelete.Location = new System.Drawing.Point( 393, 31 );
			this.labelDelete.Name = "labelDelete";
			this.labelDelete.Size = new System.Drawing.Size( 76, 20 );
			this.labelDelete.TabIndex = 412;
			this.labelDelete.Text = "삭 제";
			this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDelete.Click += new System.EventHandler( this.labelDelete_Click );
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point( 470, 31 );
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size( 76, 20 );
			this.labelSave.TabIndex = 413;
			this.labelSave.Text = "저 장";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSave.Click += new System.EventHandler( this.labelSave_Click );
			// 
			// FormCheckHistory
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size( 6, 14 );
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size( 554, 390 );
			this.Controls.Add( this.labelSave );
			this.Controls.Add( this.labelDelete );
			this.Controls.Add( this.labelAdd );
			this.Controls.Add( this.dw_list );
			this.Controls.Add( this.labelTitle );
			this.Controls.Add( this.pictureBoxClose );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormCheckHistory";
			this.ShowInTaskbar = false;
			this.Text = "FormCheckHistory";
			this.TopMost = true;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler( this.FormCheckHistory_MouseDown );
			this.Load += new System.EventHandler( this.FormCheckHistory_Load );
			this.MouseMove += new System.Windows.Forms.MouseEventHandler( this.FormCheckHistory_MouseMove );
			this.ResumeLayout( false );

		}
		#endregion

		private void FormCheckHistory_Load( object sender, System.EventArgs e ){
			// Runs after the constructor has stored the car number that the query filters on.
			readHistory();
		}
		
		private void FormCheckHistory_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e ){
			ipt_desktopLocation = new System.Drawing.Point( e.X, e.Y );
		}
		
		/// <summary>
		/// Same drag rule as the About box: the new top-left corner is the screen cursor minus the
		/// point recorded on MouseDown.
		/// </summary>
		private void FormCheckHistory_MouseMove( object sender, System.Windows.Forms.MouseEventArgs e ){
			if( e.Button == System.Windows.Forms.MouseButtons.Left ){
				int li_x, li_y;
				
				System.Drawing.Point mousePosition = System.Windows.Forms.Control.MousePosition;
				li_x = mousePosition.X - this.ipt_desktopLocation.X;
				li_y = System.Windows.Forms.Control.MousePosition.Y - this.ipt_desktopLocation.Y;
				
				this.SetDesktopLocation( li_x, li_y );
			}
		}
		
		private void pictureBoxClose_Click( object sender, System.EventArgs e ){
			this.Close();
		}

		private void dw_list_ItemChanged( object sender, Sybase.DataWindow.ItemChangedEventArgs e ){
			if( dw_list.GetItemString( dw_list.CurrentRow, "row_status" ) != "I" ){
				dw_list.SetItemString( dw_list.CurrentRow, "row_status", "U" );
			}
		}

		private void dw_list_RowFocusChanging( object sender, Sybase.DataWindow.RowFocusChangingEventArgs e ){
			if( ib_retrieve ){
				return;
			}
			
			// The row losing focus is unhighlighted only when its number lies within 1..RowCount.
			// After that, the incoming row is highlighted if it is a real row.
			if( e.CurrentRowNumber < (dw_list.RowCount+1) && e.CurrentRowNumber > 0 && dw_list.RowCount > 0 ){
				dw_list.SelectRow( e.CurrentRowNumber, false );  // 전의 배경 변경
			}
			if( e.NewRowNumber > 0 && dw_list.RowCount > 0 ){
				dw_list.SelectRow( e.NewRowNumber, true );
			}
		}

		/// <summary>
		/// Reloads the whole grid for this car. The connection is opened if closed and closed again
		/// at the end, even when the query throws. On a failure, a message box shows the SQL text
		/// with the error as its caption.
		/// </summary>
		private void readHistory(){
			string ls_sql;
			int li_row;

			this.ib_retrieve = true;

			if( this.oleDbConnection1.State == System.Data.ConnectionState.Closed ){
				this.oleDbConnection1.Open();
			}
			ls_sql = " select ";
			ls_sql += "		h_no, h_date, h_company, h_tel, h_km, h_memo ";
			ls_sql += "	from ";
			ls_sql += "		checkHistoryTable ";
			ls_sql += "	where ";
			ls_sql += "		c_no = @c_no ";
			ls_sql += "	order by h_date desc, h_no desc ";

			try{
				this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection1 );
				this.oleDbCommand1.Parameters.Add( "@c_no", this.ii_c_no );
				System.Data.OleDb.OleDbDataReader oleDbReader1 = oleDbCommand1.ExecuteReader();
				// Reset comes only after ExecuteReader succeeds, so a failing query leaves the
				// previous rows in place.
				dw_list.Reset();
				while( oleDbReader1.Read() ){
					// InsertRow(0) appends after the last row, which keeps the query's
					// newest-first order. row_status is not set for loaded rows.
					li_row = dw_list.InsertRow( 0 );

					// GetInt32 needs integer columns and GetString needs non-null text. Any other
					// value throws and ends the load in the catch block.
					dw_list.SetItemDouble( li_row, "h_no", (double)oleDbReader1.GetInt32( 0 ) );
					dw_list.SetItemString( li_row, "h_date", oleDbReader1.GetString( 1 ) );
					dw_list.SetItemString( li_row, "h_company", oleDbReader1.GetString( 2 ) );
					dw_list.SetItemString( li_row, "h_tel", oleDbReader1.GetString( 3 ) );
					dw_list.SetItemDouble( li_row, "h_km", (double)oleDbReader1.GetInt32( 4 ) );
					dw_list.SetItemString( li_row, "h_memo", oleDbReader1.GetString( 5 ) );
				}
				oleDbReader1.Close();
				this.oleDbCommand1.Dispose();
			}catch( System.Exception e ){
				System.Windows.Forms.MessageBox.Show( ls_sql, e.Message );
			}
			this.oleDbConnection1.Close();
			this.ib_retrieve = false;
		}

		private void labelSave_Click( object sender, System.EventArgs e ){
			this.saveHistory();
		}
		
		private void saveHistory(){
			string ls_sql;
			int li_count = 0;

			// Commits the value still held in the grid's edit field, so the checks and writes
			// below see it.
			dw_list.AcceptText();
			// Every row is validated before anything is written. The trimmed h_date must be
			// non-empty, exactly 8 characters long and free of spaces. So 20200510 passes, 2020510
			// fails the length check, and 2020 510 fails the space check; any failure stops the
			// whole save.
			for( int i = 1; i < dw_list.RowCount+1; ++i ){
				if( dw_list.GetItemString( i, "h_date" ).Trim() == "" ){
					System.Windows.Forms.MessageBox.Show( "점검 일자를 입력하지않은 점검 항목이 있습니다.\r\n\r\n확인 후 저장해주십시오.", "유리트 차계부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );
					return;
				}
				if( dw_list.GetItemString( i, "h_date" ).Trim().Length != 8 ){
					System.Windows.Forms.MessageBox.Show( "점검 일자가 올바르게 입력되지않은 점검 항목이 있습니다.\r\n\r\n입력예) 2020/05/10\r\n\r\n\r\n확인 후 저장해주십시오.", "유리트 차계부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );
					return;
				}
				if( dw_list.GetItemString( i, "h_date" ).Trim().IndexOf(" ") > -1 ){
					System.Windows.Forms.MessageBox.Show( "점검 일자가 올바르게 입력되지않은 점검 항목이 있습니다.\r\n\r\n입력예) 2020/05/10\r\n\r\n\r\n확인 후 저장해주십시오.", "유리트 차계부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );
					return;
				}
				// Any status other than N counts as a change. With no changes, nothing is written
				// and a notice is shown.
				if( dw_list.GetItemString( i, "row_status" ) != "N" ){
					++li_count;
				}
			}
			if( li_count == 0 ){
				System.Windows.Forms.MessageBox.Show( "추가 또는 정정된 내용이 없습니다.", "유리트 차계부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );
				return;
			}

			if( this.oleDbConnection1.State == System.Data.ConnectionState.Closed ){
				this.oleDbConnection1.Open();
			}
			for( int i=1; i < dw_list.RowCount+1; ++i ){
				if( dw_list.GetItemString( i, "row_status" ) == "I" ){
					ls_sql = " insert into checkHistoryTable ";
					ls_sql += "		(h_date, h_company, h_tel, h_km, h_memo, c_no) ";
					ls_sql += "	values ";
					ls_sql += "		(@h_date, @h_company, @h_tel, @h_km, @h_memo, @c_no) ";

					// OleDb binds parameters by position, not by name, so the Add calls must
					// follow the order of the placeholders in the SQL. h_no is not supplied, so
					// the table assigns it.
					oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection1 );
					
					oleDbCommand1.Parameters.Add( "@h_date", dw_list.GetItemString( i, "h_date" ) );
					// A company, phone or memo that is blank or whitespace-only is written as one
					// space, so it reads back as a single space rather than as empty.
					if( dw_list.GetItemString( i, "h_company" ).Trim() == "" ){
						oleDbCommand1.Parameters.Add( "@h_company", " " );
					}else{
						oleDbCommand1.Parameters.Add( "@h_company", dw_list.GetItemString( i, "h_company" ) );
					}
					if( dw_list.GetItemString( i, "h_tel" ).Trim() == "" ){
						oleDbCommand1.Parameters.Add( "@h_tel", " " );
					}else{
						oleDbCommand1.Parameters.Add( "@h_tel", dw_list.GetItemString( i, "h_tel" ) );
					}
					oleDbCommand1.Parameters.Add( "@h_km", dw_list.GetItemDouble( i, "h_km" ) );
					if( dw_list.GetItemString( i, "h_memo" ).Trim() == "" ){
						oleDbCommand1.Parameters.Add( "@h_memo", " " );
					}else{
						oleDbCommand1.Parameters.Add( "@h_memo", dw_list.GetItemString( i, "h_memo" ) );
					}
					oleDbCommand1.Parameters.Add( "@c_no", this.ii_c_no );

					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();
				}else if( dw_list.GetItemString( i, "row_status" ) == "U" ){
					ls_sql = " update ";
					ls_sql += "		checkHistoryTable ";
					ls_sql += "	set ";
					ls_sql += "		h_date = @h_date, ";
					ls_sql += "		h_company = @h_company, ";
					ls_sql += "		h_tel = @h_tel, ";
					ls_sql += "		h_km = @h_km, ";
					ls_sql += "		h_memo = @h_memo ";
					ls_sql += "	where ";
					ls_sql += "		h_no = @h_no ";

					// Matches the stored row by its h_no, which the grid holds as a double taken
					// from the integer column.
					oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection1 );

					oleDbCommand1.Parameters.Add( "@h_date", dw_list.GetItemString( i, "h_date" ) );
					if( dw_list.GetItemString( i, "h_company" ).Trim() == "" ){
						oleDbCommand1.Parameters.Add( "@h_company", " " );
					}else{
						oleDbCommand1.Parameters.Add( "@h_company", dw_list.GetItemString( i, "h_company" ) );
					}
					if( dw_list.GetItemString( i, "h_tel" ).Trim() == "" ){
						oleDbCommand1.Parameters.Add( "@h_tel", " " );
					}else{
						oleDbCommand1.Parameters.Add( "@h_tel", dw_list.GetItemString( i, "h_tel" ) );
					}
					oleDbCommand1.Parameters.Add( "@h_km", dw_list.GetItemDouble( i, "h_km" ) );
					if( dw_list.GetItemString( i, "h_memo" ).Trim() == "" ){
						oleDbCommand1.Parameters.Add( "@h_memo", " " );
					}else{
						oleDbCommand1.Parameters.Add( "@h_memo", dw_list.GetItemString( i, "h_memo" ) );
					}
					// @h_no comes last because it is the last placeholder, in the WHERE clause.
					oleDbCommand1.Parameters.Add( "@h_no", dw_list.GetItemDouble( i, "h_no" ) );

					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();
				}
			}
			this.oleDbConnection1.Close();
			this.readHistory();
			((FormMain)this.Owner).readCheckList();
			System.Windows.Forms.MessageBox.Show( "저장하였습니다.", "유리트 차계부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation );
		}

		private void labelDelete_Click( object sender, System.EventArgs e ){
			// Confirmation is asked before checking for a current row. Answering No, or having no
			// current row, leaves everything unchanged.
			if( System.Windows.Forms.MessageBox.Show( "정말로 삭제하시겠습니까 ?", "유리트 차계부", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question ) == System.Windows.Forms.DialogResult.No ){
				return;
			}
			if( dw_list.CurrentRow < 1 ){
				return;
			}
			if( dw_list.GetItemString( dw_list.CurrentRow, "row_status" ) != "I" ){
				this.oleDbConnection1.Open();

				string ls_sql = " delete ";
				ls_sql += "		from checkHistoryTable ";
				ls_sql += " where ";
				ls_sql += "		h_no = @h_no ";

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection1 );
				oleDbCommand1.Parameters.Add( "@h_no", dw_list.GetItemDouble( dw_list.CurrentRow, "h_no" ) );
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();

				this.oleDbConnection1.Close();
			}
			dw_list.DeleteRow( dw_list.CurrentRow );
			((FormMain)this.Owner).readCheckList();
			System.Windows.Forms.MessageBox.Show( "해당 점검 내용이 삭제되었습니다.", "유리트 차계부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation );
		}

		private void labelAdd_Click( object sender, System.EventArgs e ){
			string ls_date;
			int li_row;

			// Builds today's date as year, month and day with zero-padded month and day. Month 5
			// and day 3 become 05 and 03, giving the 8-character form that saveHistory accepts.
			ls_date = System.DateTime.Now.Year.ToString();
			if( System.DateTime.Now.Month < 10 ){
				ls_date = (ls_date + "0" + System.DateTime.Now.Month.ToString());
			}else{
				ls_date += System.DateTime.Now.Month.ToString();
			}
			if( System.DateTime.Now.Day < 10 ){
				ls_date = (ls_date + "0" + System.DateTime.Now.Day.ToString());
			}else{
				ls_date += System.DateTime.Now.Day.ToString();
			}

			// The flag stops the focus handler from reacting while the row is inserted and
			// focused. The highlight is moved here by hand instead: the old current row is
			// unselected, then the new row is selected.
			this.ib_retrieve = true;
			if( dw_list.CurrentRow > 0 ){
				dw_list.SelectRow( dw_list.CurrentRow, false );
			}
			// The new row goes at the end, marked I, with today's date and the constructor's km as
			// defaults. It is then made current and scrolled into view.
			li_row = dw_list.InsertRow( 0 );
			dw_list.SetItemString( li_row, "row_status", "I" );
			dw_list.SetItemString( li_row, "h_date", ls_date );
			dw_list.SetItemDouble( li_row, "h_km", this.ii_km );

			// 띠 바 이동
			dw_list.SelectRow( li_row, true );
			dw_list.SetRow( li_row );
			dw_list.ScrollToRow( li_row );

			this.ib_retrieve = false;
		}


	}
}
