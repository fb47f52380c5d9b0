/*
 * Shows the charge entries of one card in a borderless dialog, lets the user edit or delete them
 * in a DataWindow grid, and writes the changes to an Access database over OLE DB. On Load,
 * readData clears the grid, fills the bank drop-down through loadBankList, then reads the
 * noteDetail rows whose payid equals the card ID. Delete only moves the current row into the
 * DataWindow delete buffer. The database changes only when Save runs: it validates, deletes the
 * buffered rows, then updates each remaining row of type 0, 2 or 3. The one connection field is
 * opened and closed around each of these steps, and a flag records a finished save for checkSaved.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace mideNix
{
	public class FormRechargeCardManager : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBoxBg;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.PictureBox pictureBoxClose;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Label labelDelete;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;

		/// <summary>
		/// Card ID used as the payid filter in readData; it stays 0 when the parameterless
		/// constructor is used.
		/// </summary>
		private int ii_cardID;
		/// <summary>
		/// Set to true only at the end of labelSave_Click, after every statement has run;
		/// checkSaved returns it.
		/// </summary>
		private bool ib_save;

		/// <summary>
		/// Cursor position inside the background picture at mouse-down, kept so that dragging holds
		/// the grab point under the cursor.
		/// </summary>
		private Point ipt_mousePoint;
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Leaves the card ID at 0, keeps the designer's fixed library path and sets no connection
		/// string, so only the other constructor sets up the data sources.
		/// </summary>
		public FormRechargeCardManager()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
		}

		public FormRechargeCardManager(int ai_cardID)
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
			// The DataWindow library and the database file are both found in the application's
			// startup folder. This replaces the fixed path set by the designer.
			string ls_location = System.Windows.Forms.Application.StartupPath;

			ii_cardID = ai_cardID;

			dw_list.LibraryList = ls_location + @"\yuritdw.pbl";
			dw_list.DataWindowObject = "dw_recharge_card_manager";
			dw_list.SetRedrawOn();

			oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_location + @"\lanrerelData.mdb"";User ID=Admin";
		}

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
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
	
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormRechargeCardManager));
            this.pictureBoxBg = new System.Windows.Forms.PictureBox();
            this.dw_list = new Sybase.DataWindow.DataWindowControl();
            this.labelSave = new System.Windows.Forms.Label();
            this.labelDelete = new System.Windows.Forms.Label();
            this.pictureBoxClose = new System.Windows.Forms.PictureBox();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.SuspendLayout();
            // 
            // pictureBoxBg
            // 
            this.pictureBoxBg.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxBg.BackgroundImage")));
            this.pictureBoxBg.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxBg.Name = "pictureBoxBg";
            this.pictureBoxBg.Size = new System.Drawing.Size(400, 403);
            this.pictureBoxBg.TabIndex = 0;
            this.pictureBoxBg.TabStop = false;
            this.pictureBoxBg.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBg_MouseMove);
            this.pictureBoxBg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBg_MouseDown);
            // 
            // dw_list
            // 
            this.dw_list.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
            this.dw_list.DataWindowObject = "dw_recharge_card_manager";
            this.dw_list.LibraryList = "C:\\Project\\2. Code\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
            this.dw_list.Location = new System.Drawing.Point(1, 69);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
            this.dw_list.Size = new System.Drawing.Size(398, 291);
            this.dw_list.TabIndex = 24;
            this.dw_list.Text = "dataWindowControl1";
            this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
            // 
            // labelSave
            // 
            this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
            this.labelSave.Location = new System.Drawing.Point(311, 39);
            this.labelSave.Name = "labelSave";
            this.labelSave.Size = new System.Drawing.Size(76, 20);
            this.labelSave.TabIndex = 25;
            this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
            // 
            // labelDelete
            // 
            this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
            this.labelDelete.Location = new System.Drawing.Point(231, 39);
            this.labelDelete.Name = "labelDelete";
            this.labelDelete.Size = new System.Drawing.Size(76, 20);
            this.labelDelete.TabIndex = 26;
            this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
            // 
            // pictureBoxClose
            // 
            this.pictureBoxClose.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxClose.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxClose.Image")));
            this.pictureBoxClose.Location = new System.Drawing.Point(378, 7);
            this.pictureBoxClose.Name = "pictureBoxClose";
            this.pictureBoxClose.Size = new System.Drawing.Size(13, 13);
            this.pictureBoxClose.TabIndex = 127;
            this.pictureBoxClose.TabStop = false;
            this.pictureBoxClose.Click += new System.EventHandler(this.pictureBoxClose_Click);
            // 
            // FormRechargeCardManager
            // 
            this.ClientSize = new System.Drawing.Size(400, 403);
            this.Controls.Add(this.pictureBoxClose);
            this.Controls.Add(this.labelDelete);
            this.Controls.Add(this.labelSave);
            this.Controls.Add(this.dw_list);
            this.Controls.Add(this.pictureBoxBg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormRechargeCardManager";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormRechargeCardManager";
            this.Load += new System.EventHandler(this.FormRechargeCardManager_Load);
            this.ResumeLayout(false);

		}

        #region 폼 설정
        private void pictureBoxClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// The picture sits at (0,0) on a borderless form, so these client coordinates are also the
        /// offset from the form's top-left corner.
        /// </summary>
        private void pictureBoxBg_MouseDown(object sender, MouseEventArgs e)
        {
            this.ipt_mousePoint = new Point(e.X, e.Y);
        }
        private void pictureBoxBg_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Screen position minus the grab offset gives the new top-left corner. For
                // example, a grab at (50,10) with the mouse at (500,300) moves the form to
                // (450,290).
                int li_x = Control.MousePosition.X - ipt_mousePoint.X;
                int li_y = Control.MousePosition.Y - ipt_mousePoint.Y;
                this.SetDesktopLocation(li_x, li_y);
            }
        }
        #endregion

        private void FormRechargeCardManager_Load(object sender, System.EventArgs e)
		{
			this.readData();
		}

		/// <summary>
		/// Fills the drop-down child of the bankid column with visible banks in bankOrder. A query
		/// error is shown in a message box, and the connection is still closed after it.
		/// </summary>
		private void loadBankList()
		{
			Sybase.DataWindow.DataWindowChild dddw = dw_list.GetChild("bankid");

			if(oleDbConnection1.State == ConnectionState.Closed)
			{	
				oleDbConnection1.Open();
			}

			try
			{
                string ls_sql = " select ";
                ls_sql = ls_sql + "		bankID, bankName ";
                ls_sql = ls_sql + "	from ";
                ls_sql = ls_sql + "		bankTable ";
                ls_sql = ls_sql + " where ";
                ls_sql = ls_sql + "		bankVisible = 1 ";
                ls_sql = ls_sql + " order by ";
                ls_sql = ls_sql + "		bankOrder asc";

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

				int		li_row;
				OleDbDataReader dr = oleDbCommand1.ExecuteReader();

				// Clears the earlier entries so that a second load does not list any bank twice.
				dddw.Reset();

				while(dr.Read())
				{
					// InsertRow(0) adds each row at the end, so the list keeps the query's
					// bankOrder order.
					li_row = dddw.InsertRow(0);
					dddw.SetItemDouble(li_row,"bankID",dr.GetInt32(0));
					dddw.SetItemString(li_row,"bankName",dr.GetString(1));
				}

				if(dddw.RowCount > 0)
				{
					dddw.SetRow(1);
				}

				dr.Close();
				oleDbCommand1.Dispose();
			}
			catch (Exception e)
			{
				System.Windows.Forms.MessageBox.Show(e.Message, "[카드관리 MSG_01]");
			}
			oleDbConnection1.Close();

			// Commits any pending edit and repaints, so the bankid column shows names from the
			// refilled list.
			dw_list.AcceptText();
			dw_list.Refresh();

		}

		/// <summary>
		/// Reloads the whole grid from the database. Any unsaved edits and rows in the delete
		/// buffer are thrown away by the Reset.
		/// </summary>
		private void readData()
		{
			string ls_sql = "";
			int li_row = 0;

			dw_list.Reset();
			this.loadBankList();

			if(oleDbConnection1.State == ConnectionState.Closed)
			{	
				oleDbConnection1.Open();
			}
            
            ls_sql = ls_sql + " select ";
            // The reads below go by position: 0 noteid, 1 noteDate, 2 noteDateDay, 3 noteValue, 4
            // payType, 5 bankid.
            ls_sql = ls_sql + "		noteid, noteDate, noteDateDay, noteValue, payType, bankid ";
            ls_sql = ls_sql + "	from ";
            ls_sql = ls_sql + "		noteDetail ";
            ls_sql = ls_sql + "	where ";
            ls_sql = ls_sql + "		payid = " + ii_cardID.ToString();
            ls_sql = ls_sql + "	order by noteDate desc, noteDateDay desc ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			OleDbDataReader dr = oleDbCommand1.ExecuteReader();

			while(dr.Read())
			{
				li_row = dw_list.InsertRow(0);
				dw_list.SetItemDouble(li_row,"noteid",dr.GetInt32(0));
                // Joins the two date columns into one field. The save splits it again at six and
                // two characters, so a 6-character noteDate and a 2-character noteDateDay
                // round-trip exactly.
                dw_list.SetItemString(li_row, "chargedate", dr.GetString(1) + dr.GetString(2));

				dw_list.SetItemDouble(li_row,"chargetype",dr.GetInt32(4));
				// For types below 3 the sign of the stored value is flipped for display. A stored
				// -5000 shows as 5000, and the save writes it back as "-5000". Type 3 values are
				// shown and saved unchanged.
				if(dr.GetInt32(4) < 3)
				{
					dw_list.SetItemDouble(li_row,"chargemoney",dr.GetInt32(3)*-1);
				}
				else
				{
					dw_list.SetItemDouble(li_row,"chargemoney",dr.GetInt32(3));
				}

				// A bank is set only for a positive ID. Otherwise the cell stays null, and the
				// save check catches that for type 2.
				if(dr.GetInt32(5) > 0)
				{
					dw_list.SetItemDouble(li_row,"bankid",dr.GetInt32(5));
				}
			}

			dr.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

		}
		
		/// <summary>
		/// Choosing type 0 clears the bank, since that type carries none. Every edit marks the row
		/// with "U".
		/// </summary>
		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			if(e.ColumnName == "chargetype" && e.Data == "0")
			{
				dw_list.SetItemNull(e.RowNumber,"bankid");
			}
			dw_list.SetItemString(e.RowNumber,"row_status","U");
		}

		private void labelDelete_Click(object sender, System.EventArgs e)
		{
			dw_list.AcceptText();

			// AcceptText runs first so that a pending cell edit is committed before the row is
			// checked.
			if(dw_list.RowCount < 1)
			{
				System.Windows.Forms.MessageBox.Show("목록에 삭제할 내역이 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// Type 3 rows cannot be removed here; the message sends the user to another screen.
			if(dw_list.GetItemDouble(dw_list.CurrentRow,"chargetype") == 3)
			{
				System.Windows.Forms.MessageBox.Show("카드 충전 유형 삭제는 [가계부 입력(수동분류)] 에서 삭제해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			DialogResult li_key;
			li_key = System.Windows.Forms.MessageBox.Show("정말로 삭제하시겠습니까 ?", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (li_key == DialogResult.No)
			{
				return;
			}

			dw_list.SetItemString(dw_list.CurrentRow,"row_status","D");
			// Moves the current row from the primary buffer to the delete buffer. The database
			// changes only on the next save, where the row is read back through DeletedCount.
			dw_list.RowsMove(dw_list.CurrentRow,dw_list.CurrentRow,Sybase.DataWindow.DataBuffer.Primary,dw_list,1,Sybase.DataWindow.DataBuffer.Delete);
		}

		private void labelSave_Click(object sender, System.EventArgs e)
		{
			dw_list.AcceptText();
			string ls_sql = "";
			int li_noteid = 0;

			if(oleDbConnection1.State == ConnectionState.Closed)
			{	
				oleDbConnection1.Open();
			}

			// The check runs before any write. A type 2 row without a bank aborts the save with
			// nothing deleted or updated.
			for(int i=1; i<dw_list.RowCount+1; i++)
			{
				if(dw_list.GetItemDouble(i,"chargetype") == 2 && dw_list.IsItemNull(i,"bankid") == true)
				{
					System.Windows.Forms.MessageBox.Show("유형이 통장 충전인데 목록에서 통장을 선택하지않은 내역이 있습니다.\r\n\r\n통장을 선택해주십시오.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
			}
				// Reads each buffered row's original values. Type 0 deletes only the noteDetail
				// row. Any other type also deletes the bankDetail rows whose treeid equals the
				// noteid, the link used by the type 2 update below.
				for(int i=1; i<dw_list.DeletedCount+1; i++)
				{
					li_noteid = Convert.ToInt32(dw_list.GetItemDouble(i,"noteid",Sybase.DataWindow.DataBuffer.Delete,true));
					
					if(dw_list.GetItemDouble(i,"chargetype",Sybase.DataWindow.DataBuffer.Delete,true) == 0d)
					{
                        ls_sql = " delete ";
                        ls_sql = ls_sql + "		from noteDetail ";
                        ls_sql = ls_sql + "	where ";
                        ls_sql = ls_sql + "		noteid = " + li_noteid.ToString();

						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
					}
					else
					{
                        ls_sql = " delete ";
                        ls_sql = ls_sql + "		from noteDetail ";
                        ls_sql = ls_sql + "	where ";
                        ls_sql = ls_sql + "		noteid = " + li_noteid.ToString();

						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();

                        ls_sql = " delete ";
                        ls_sql = ls_sql + "		from bankDetail ";
                        ls_sql = ls_sql + "	where ";
                        ls_sql = ls_sql + "		treeid = " + li_noteid.ToString();

						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
					}
					
				}

				// Each row is updated according to its type. Types 0 and 3 change noteDetail only.
				// Type 2 writes the positive amount to bankDetail and the negated amount to
				// noteDetail. Rows of any other type are not written.
				for(int i=1; i<dw_list.RowCount+1; i++)
				{
					li_noteid = Convert.ToInt32(dw_list.GetItemDouble(i,"noteid"));

					if(dw_list.GetItemDouble(i,"chargetype") == 0d)
					{
                        ls_sql = " update ";
                        ls_sql = ls_sql + "		noteDetail ";
                        ls_sql = ls_sql + "	set ";
                        ls_sql = ls_sql + "		noteDate = ?, ";
                        ls_sql = ls_sql + "		noteDateDay = ?, ";
                        ls_sql = ls_sql + "		noteValue = -" + dw_list.GetItemDouble(i, "chargemoney").ToString();
                        ls_sql = ls_sql + "	where ";
                        ls_sql = ls_sql + "		noteID = " + li_noteid.ToString();


						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						// OLE DB binds "?" placeholders by position, so these two values must be
						// added in the order noteDate, noteDateDay. Substring needs a chargedate
						// of at least eight characters.
						oleDbCommand1.Parameters.AddWithValue("?", dw_list.GetItemString(i, "chargedate").Substring(0, 6));
						oleDbCommand1.Parameters.AddWithValue("?", dw_list.GetItemString(i, "chargeDate").Substring(6, 2));
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
					}
					else if (dw_list.GetItemDouble(i,"chargetype") == 2d)
					{
                        ls_sql = " update ";
                        ls_sql = ls_sql + "		bankDetail ";
                        ls_sql = ls_sql + "	set ";
                        ls_sql = ls_sql + "		bankDate = ?, ";
                        ls_sql = ls_sql + "		bankDateDay = ?, ";
                        ls_sql = ls_sql + "		bankMoney = " + dw_list.GetItemDouble(i, "chargemoney").ToString();
                        ls_sql = ls_sql + "	where ";
                        ls_sql = ls_sql + "		treeid = " + li_noteid.ToString();

						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						oleDbCommand1.Parameters.AddWithValue("?", dw_list.GetItemString(i, "chargedate").Substring(0, 6));
						oleDbCommand1.Parameters.AddWithValue("?", dw_list.GetItemString(i, "chargeDate").Substring(6, 2));
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();

                        ls_sql = " update ";
                        ls_sql = ls_sql + "		noteDetail ";
                        ls_sql = ls_sql + "	set ";
                        ls_sql = ls_sql + "		noteDate = ?, ";
                        ls_sql = ls_sql + "		noteDateDay = ?, ";
                        ls_sql = ls_sql + "		noteValue = -" + dw_list.GetItemDouble(i, "chargemoney").ToString();
                        ls_sql = ls_sql + "	where ";
                        ls_sql = ls_sql + "		noteID = " + li_noteid.ToString();

						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						oleDbCommand1.Parameters.AddWithValue("?", dw_list.GetItemString(i, "chargedate").Substring(0, 6));
						oleDbCommand1.Parameters.AddWithValue("?", dw_list.GetItemString(i, "chargeDate").Substring(6, 2));
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
					}
					else if (dw_list.GetItemDouble(i,"chargetype") == 3d)
					{
                        ls_sql = " update ";
                        ls_sql = ls_sql + "		noteDetail ";
                        ls_sql = ls_sql + "	set ";
                        ls_sql = ls_sql + "		noteDate = ?, ";
                        ls_sql = ls_sql + "		noteDateDay = ?, ";
                        ls_sql = ls_sql + "		noteValue = " + dw_list.GetItemDouble(i, "chargemoney").ToString();
                        ls_sql = ls_sql + "	where ";
                        ls_sql = ls_sql + "		noteID = " + li_noteid.ToString();

						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						oleDbCommand1.Parameters.AddWithValue("?", dw_list.GetItemString(i, "chargedate").Substring(0, 6));
						oleDbCommand1.Parameters.AddWithValue("?", dw_list.GetItemString(i, "chargeDate").Substring(6, 2));
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
					}
					
				}

			oleDbConnection1.Close();
			// Reached only if no statement threw, so the flag means that every delete and update
			// ran.
			ib_save = true;
			
			System.Windows.Forms.MessageBox.Show("저장하였습니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Reports whether a save finished while this form was open. Once set, the value stays
		/// true.
		/// </summary>
		public bool checkSaved()
		{
			return ib_save;
		}

	}
}
