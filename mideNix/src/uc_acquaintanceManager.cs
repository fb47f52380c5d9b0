/*
 * Lists, searches, edits, deletes, prints and exports the rows of acquaintanceTable, and maintains
 * the groups in acquaintanceGroup, both held in a Jet database file beside the executable. Sybase
 * DataWindow controls show the data: dw_list holds the records, dw_group holds the groups, and the
 * hidden dw_print borrows dw_list's rows for printing. Edits are tracked per row in a row_status
 * column ("I" new, "U" changed, "N" unchanged) and reach the database only when a save button is
 * clicked, after which the list or the groups are reloaded. Every database step opens the one
 * shared connection if it is closed, runs freshly built commands and closes it again. On load the
 * first search column is selected and the group lists are filled, but the record list stays empty
 * until a search is run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

namespace mideNix
{
	public class uc_acquaintanceManager : System.Windows.Forms.UserControl
	{
		#region Components
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBoxBg;
		/// <summary>
		/// Shared by every query and statement in this control; each operation opens it when needed
		/// and closes it at the end, so no connection stays open between clicks.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		/// <summary>
		/// Replaced by a new command for each statement, so it only ever refers to the most recent
		/// one.
		/// </summary>
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// When true, the row-focus handler leaves the row highlight untouched.
		/// </summary>
		private bool ib_retrieve;
		private int ii_bankCount;
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Data.OleDb.OleDbCommand oleDbCommand2;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label labelAdd;
		private System.Windows.Forms.Label labelDelete;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Label labelSearch;
		private System.Windows.Forms.ComboBox comboBoxSearchType;
		private System.Windows.Forms.TextBox textBoxSearch;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.Label labelExcel;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private Sybase.DataWindow.DataWindowControl dw_print;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private Sybase.DataWindow.DataWindowControl dw_group;
		private System.ComponentModel.Container components;
		#endregion

		#region Common Variables
		/// <summary>
		/// Last mouse location seen over dw_list; the MouseMove handler compares against it so it
		/// reacts only when the pointer has really moved.
		/// </summary>
		private Point ip_nowMousePosition = Control.MousePosition;
		#endregion

		#region Initialize
		/// <summary>
		/// Must run after InitializeComponent, which creates the connection and DataWindow fields.
		/// It then points them at the startup folder, replacing the designer's absolute paths, so
		/// the database and the DataWindow library must sit beside the executable.
		/// </summary>
		public uc_acquaintanceManager()
		{
			InitializeComponent();
			string ls_Path;
			ls_Path = Application.StartupPath;

			// Jet 4.0 provider on lanrerelData.mdb in the startup folder, shared mode, user Admin.
			oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_Path + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";

			dw_list.LibraryList = ls_Path + "\\yuritdw.pbl";
			dw_list.DataWindowObject = "dw_acquaintance_manager";
			dw_group.LibraryList = ls_Path + "\\yuritdw.pbl";
			dw_group.DataWindowObject = "dw_acquaintancegroup";

			dw_print.LibraryList = ls_Path + "\\yuritdw.pbl";
			// dw_print gets its own print layout here instead of the designer's object; at print
			// time it shows dw_list's rows through ShareData, so its columns have to fit dw_list's
			// data.
			dw_print.DataWindowObject = "dw_acquaintance_manager_print";
			
			dw_list.SetRedrawOn();
			dw_group.SetRedrawOn();
			dw_print.SetRedrawOn();
		}
		#endregion
		#region Clean Up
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
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Designer code: creates and places the controls and wires the click, item-changed,
		/// row-focus, mouse and load handlers; the library paths set here are overwritten by the
		/// constructor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(uc_acquaintanceManager));
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBoxBg = new System.Windows.Forms.PictureBox();
			this.labelAdd = new System.Windows.Forms.Label();
			this.labelDelete = new System.Windows.Forms.Label();
			this.labelSave = new System.Windows.Forms.Label();
			this.labelSearch = new System.Windows.Forms.Label();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
			this.comboBoxSearchType = new System.Windows.Forms.ComboBox();
			this.textBoxSearch = new System.Windows.Forms.TextBox();
			this.labelPrint = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.labelExcel = new System.Windows.Forms.Label();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.dw_print = new Sybase.DataWindow.DataWindowControl();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.dw_group = new Sybase.DataWindow.DataWindowControl();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxBg)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_acquaintance_manager";
			this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
			this.dw_list.LibraryList = "E:\\Project\\obsatec 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_list.Location = new System.Drawing.Point(22, 140);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.HorizontalAndVertical;
			this.dw_list.Size = new System.Drawing.Size(776, 387);
			this.dw_list.TabIndex = 76;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_listBank_ItemChanged);
			this.dw_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseDown);
			this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_listBank_RowFocusChanging);
			this.dw_list.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseMove);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label1.Location = new System.Drawing.Point(195, 227);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(90, 12);
			this.label1.TabIndex = 71;
			this.label1.Text = "▶ 거래처 목록";
			// 
			// pictureBoxBg
			// 
			this.pictureBoxBg.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxBg.Image")));
			this.pictureBoxBg.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxBg.Name = "pictureBoxBg";
			this.pictureBoxBg.Size = new System.Drawing.Size(820, 550);
			this.pictureBoxBg.TabIndex = 81;
			this.pictureBoxBg.TabStop = false;
			// 
			// labelAdd
			// 
			this.labelAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelAdd.Image")));
			this.labelAdd.Location = new System.Drawing.Point(299, 70);
			this.labelAdd.Name = "labelAdd";
			this.labelAdd.Size = new System.Drawing.Size(76, 20);
			this.labelAdd.TabIndex = 85;
			this.labelAdd.Text = "등  록";
			this.labelAdd.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.labelAdd.Click += new System.EventHandler(this.labelAdd_Click);
			// 
			// labelDelete
			// 
			this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
			this.labelDelete.Location = new System.Drawing.Point(381, 70);
			this.labelDelete.Name = "labelDelete";
			this.labelDelete.Size = new System.Drawing.Size(50, 20);
			this.labelDelete.TabIndex = 86;
			this.labelDelete.Text = "삭 제";
			this.labelDelete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(433, 70);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(50, 20);
			this.labelSave.TabIndex = 87;
			this.labelSave.Text = "저 장";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
			// 
			// labelSearch
			// 
			this.labelSearch.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSearch.Image = ((System.Drawing.Image)(resources.GetObject("labelSearch.Image")));
			this.labelSearch.Location = new System.Drawing.Point(203, 70);
			this.labelSearch.Name = "labelSearch";
			this.labelSearch.Size = new System.Drawing.Size(50, 20);
			this.labelSearch.TabIndex = 95;
			this.labelSearch.Text = "검 색";
			this.labelSearch.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.labelSearch.Click += new System.EventHandler(this.labelSearch_Click);
			// 
			// comboBoxSearchType
			// 
			this.comboBoxSearchType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSearchType.Items.AddRange(new object[] {
            "거래처명",
            "전화번호",
            "메모",
            "주소"});
			this.comboBoxSearchType.Location = new System.Drawing.Point(16, 70);
			this.comboBoxSearchType.Name = "comboBoxSearchType";
			this.comboBoxSearchType.Size = new System.Drawing.Size(89, 20);
			this.comboBoxSearchType.TabIndex = 101;
			// 
			// textBoxSearch
			// 
			this.textBoxSearch.Location = new System.Drawing.Point(106, 70);
			this.textBoxSearch.Name = "textBoxSearch";
			this.textBoxSearch.Size = new System.Drawing.Size(94, 21);
			this.textBoxSearch.TabIndex = 102;
			// 
			// labelPrint
			// 
			this.labelPrint.BackColor = System.Drawing.Color.White;
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelPrint.Location = new System.Drawing.Point(423, 28);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(68, 20);
			this.labelPrint.TabIndex = 103;
			this.labelPrint.Text = "     프린트 ";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(16, 33);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(318, 17);
			this.label3.TabIndex = 104;
			this.label3.Text = "가계부 입력시 신규 거래처의 경우는 자동 등록됩니다.";
			// 
			// labelExcel
			// 
			this.labelExcel.BackColor = System.Drawing.Color.White;
			this.labelExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelExcel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.labelExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelExcel.Image")));
			this.labelExcel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelExcel.Location = new System.Drawing.Point(341, 28);
			this.labelExcel.Name = "labelExcel";
			this.labelExcel.Size = new System.Drawing.Size(98, 20);
			this.labelExcel.TabIndex = 106;
			this.labelExcel.Text = "엑셀저장";
			this.labelExcel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.labelExcel.Click += new System.EventHandler(this.labelExcel_Click);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "xls";
			this.saveFileDialog1.FileName = "obsatec_구입처관리";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// dw_print
			// 
			this.dw_print.DataWindowObject = "dw_acquaintance_manager";
			this.dw_print.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_print.Icon")));
			this.dw_print.LibraryList = "E:\\Project\\obsatec 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_print.Location = new System.Drawing.Point(185, 262);
			this.dw_print.Name = "dw_print";
			this.dw_print.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.HorizontalAndVertical;
			this.dw_print.Size = new System.Drawing.Size(318, 187);
			this.dw_print.TabIndex = 107;
			this.dw_print.Text = "dataWindowControl1";
			this.dw_print.Visible = false;
			// 
			// label5
			// 
			this.label5.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label5.Image = ((System.Drawing.Image)(resources.GetObject("label5.Image")));
			this.label5.Location = new System.Drawing.Point(174, 75);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(76, 20);
			this.label5.TabIndex = 111;
			this.label5.Text = "저   장";
			this.label5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.label5.Click += new System.EventHandler(this.label5_Click);
			// 
			// label6
			// 
			this.label6.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label6.Image = ((System.Drawing.Image)(resources.GetObject("label6.Image")));
			this.label6.Location = new System.Drawing.Point(174, 48);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(76, 20);
			this.label6.TabIndex = 110;
			this.label6.Text = "삭  제";
			this.label6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.label6.Click += new System.EventHandler(this.label6_Click);
			// 
			// label7
			// 
			this.label7.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label7.Image = ((System.Drawing.Image)(resources.GetObject("label7.Image")));
			this.label7.Location = new System.Drawing.Point(174, 20);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(76, 20);
			this.label7.TabIndex = 109;
			this.label7.Text = "등  록";
			this.label7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.label7.Click += new System.EventHandler(this.label7_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.White;
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Location = new System.Drawing.Point(23, 21);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(262, 109);
			this.groupBox1.TabIndex = 113;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = " 거래처 그룹 ";
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = System.Drawing.Color.White;
			this.groupBox2.Controls.Add(this.labelPrint);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.comboBoxSearchType);
			this.groupBox2.Controls.Add(this.textBoxSearch);
			this.groupBox2.Controls.Add(this.labelAdd);
			this.groupBox2.Controls.Add(this.labelDelete);
			this.groupBox2.Controls.Add(this.labelSave);
			this.groupBox2.Controls.Add(this.labelExcel);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.labelSearch);
			this.groupBox2.Location = new System.Drawing.Point(298, 21);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(500, 109);
			this.groupBox2.TabIndex = 114;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = " 거래처 목록 ";
			// 
			// dw_group
			// 
			this.dw_group.DataWindowObject = "dw_acquaintancegroup";
			this.dw_group.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_group.Icon")));
			this.dw_group.LibraryList = "E:\\Project\\obsatec 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_group.Location = new System.Drawing.Point(37, 41);
			this.dw_group.Name = "dw_group";
			this.dw_group.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.HorizontalAndVertical;
			this.dw_group.Size = new System.Drawing.Size(153, 77);
			this.dw_group.TabIndex = 115;
			this.dw_group.Text = "dataWindowControl1";
			this.dw_group.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_group_ItemChanged);
			// 
			// uc_acquaintanceManager
			// 
			this.Controls.Add(this.dw_group);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.dw_list);
			this.Controls.Add(this.pictureBoxBg);
			this.Controls.Add(this.dw_print);
			this.Name = "uc_acquaintanceManager";
			this.Size = new System.Drawing.Size(820, 550);
			this.Load += new System.EventHandler(this.uc_acquaintanceManager_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxBg)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region MemberFunction
		/// <summary>
		/// Rebuilds dw_list from acquaintanceTable, filtered by the text box against the column
		/// chosen in comboBoxSearchType and sorted by name. Called by the search button and after
		/// each save; the reset discards any unsaved edits in dw_list.
		/// </summary>
		public void loadList()
		{
			// *********************************************************
			// 거래처 조회
			// *********************************************************
			if (oleDbConnection1.State.ToString().CompareTo(ConnectionState.Open.ToString()) == -1) {
				// The state name is compared as text: "Closed" sorts before "Open", so a closed
				// connection is opened, while an open one compares equal and is left as it is.
				oleDbConnection1.Open();
			}

			dw_list.Reset();

			try {
				string ls_sql = " select ";
				// This column order fixes the ordinal reads below: 0 a_id, 1 acquaintance, 2
				// a_address, 3 a_tel, 4 a_memo, 5 agno.
				ls_sql = ls_sql + "\t\ta_id, acquaintance, a_address, a_tel, a_memo, agno ";
				ls_sql = ls_sql + "\tfrom ";
				ls_sql = ls_sql + "\t\tacquaintanceTable ";
				ls_sql = ls_sql + " where ";

				// The combo index picks the searched column in the order of its four items: 0
				// name, 1 a_tel, 2 a_memo, 3 a_address.
				if (comboBoxSearchType.SelectedIndex == 0) {
					ls_sql = ls_sql + "\t\tacquaintance like @search ";
				} else if (comboBoxSearchType.SelectedIndex == 1) {
					ls_sql = ls_sql + "\t\ta_tel like @search ";
				} else if (comboBoxSearchType.SelectedIndex == 2) {
					ls_sql = ls_sql + "\t\ta_memo like @search ";
				} else if (comboBoxSearchType.SelectedIndex == 3) {
					ls_sql = ls_sql + "\t\ta_address like @search ";
				}
				// Skips rows whose name is a single space, the value save writes in place of blank
				// optional fields and loadGroup uses as its blank group name.
				ls_sql = ls_sql + "\t\tand acquaintance <> ' ' ";

				ls_sql = ls_sql + " order by ";
				ls_sql = ls_sql + "\t\tacquaintance asc";

			
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				// OleDb binds parameters by position. The text is wrapped in wildcards, so typing
				// kim searches for %kim%, and an empty box gives %%, which matches every non-null
				// value.
				oleDbCommand1.Parameters.Add("@search", "%" + textBoxSearch.Text + "%");
				OleDbDataReader oleDbDataReader1;
				oleDbDataReader1 = oleDbCommand1.ExecuteReader();

				int li_row;
				while(oleDbDataReader1.Read()) {
					// InsertRow(0) appends after the last row, so the query's ascending name order
					// is kept.
					li_row = dw_list.InsertRow(0);
					// Integer columns are stored with the DataWindow's double setter; a null in
					// any read column makes its Get call throw, ending the loop in the catch
					// below.
					dw_list.SetItemDouble(li_row, "a_id", oleDbDataReader1.GetInt32(0));
					dw_list.SetItemString(li_row, "acquaintance", oleDbDataReader1.GetString(1));
					dw_list.SetItemString(li_row, "a_address", oleDbDataReader1.GetString(2));
					dw_list.SetItemString(li_row, "a_tel", oleDbDataReader1.GetString(3));
					dw_list.SetItemString(li_row, "a_memo", oleDbDataReader1.GetString(4));
					dw_list.SetItemDouble(li_row, "agno", oleDbDataReader1.GetInt32(5));
				}
				oleDbDataReader1.Close();
				oleDbCommand1.Dispose();
			} catch (System.Exception error) {
				// Any failure while querying or reading is shown here; rows added before the
				// failure stay in dw_list.
				MessageBox.Show(error.Message, "[거래처관리 MSG_01]");
			}
			// Reached whether or not the query succeeded.
			oleDbConnection1.Close();
		}
		#endregion

		#region EventFunction
		private void uc_acquaintanceManager_Load(object sender, System.EventArgs e)
		{
			// *********************************************************
			// 초기 화면 및 Datawindow 세팅
			// *********************************************************
			comboBoxSearchType.SelectedIndex = 0;
			loadGroup();
		}
		
		/// <summary>
		/// Reads every group once and copies each row into dw_group and into the agno drop-down
		/// lists of dw_list and dw_print, so all three show the same groups in name order. Runs on
		/// load and after group save or delete; unlike loadList it has no exception handling.
		/// </summary>
		private void loadGroup() {
			// *********************************************************
			// 그룹명 조회
			// *********************************************************
			string ls_sql = "";
			int li_row = 0;

			if (oleDbConnection1.State.ToString().CompareTo(ConnectionState.Open.ToString()) == -1) {
				oleDbConnection1.Open();
			}

			ls_sql = " select ";
			ls_sql = ls_sql + "\t\tagno, agName ";
			ls_sql = ls_sql + "\tfrom ";
			ls_sql = ls_sql + "\t\tacquaintanceGroup ";
			ls_sql = ls_sql + "\torder by ";
			ls_sql = ls_sql + "\t\tagName asc ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			OleDbDataReader oleDbDataReader1;
			oleDbDataReader1 = oleDbCommand1.ExecuteReader();

			// GetChild returns the drop-down data behind the agno column; resetting it before
			// refilling keeps reloads from doubling the entries.
			Sybase.DataWindow.DataWindowChild dwc_child1 = dw_list.GetChild("agno");
			Sybase.DataWindow.DataWindowChild dwc_child2 = dw_print.GetChild("agno");

			dwc_child1.Reset();
			dwc_child2.Reset();
			
			double ld_test = 0;

			// A leading entry with agno 0 and a single-space name lets records whose group is 0,
			// as labelAdd sets it, show a blank instead of a bare number.
			li_row = dwc_child1.InsertRow(0);
			dwc_child1.SetItemDouble(li_row, "agno", ld_test);
			dwc_child1.SetItemString(li_row, "agname", " ");

			li_row = dwc_child2.InsertRow(0);
			dwc_child2.SetItemDouble(li_row, "agno", ld_test);
			dwc_child2.SetItemString(li_row, "agname", " ");

			// dw_group gets only the database groups, not the agno 0 entry.
			dw_group.Reset();
			while (oleDbDataReader1.Read()) {
				li_row = dw_group.InsertRow(0);
				dw_group.SetItemDouble(li_row, "agno", oleDbDataReader1.GetInt32(0));
				dw_group.SetItemString(li_row, "agname", oleDbDataReader1.GetString(1));

				li_row = dwc_child1.InsertRow(0);
				dwc_child1.SetItemDouble(li_row, "agno", oleDbDataReader1.GetInt32(0));
				dwc_child1.SetItemString(li_row, "agname", oleDbDataReader1.GetString(1));

				li_row = dwc_child2.InsertRow(0);
				dwc_child2.SetItemDouble(li_row, "agno", oleDbDataReader1.GetInt32(0));
				dwc_child2.SetItemString(li_row, "agname", oleDbDataReader1.GetString(1));
			}
			oleDbDataReader1.Close();	
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			// Redraws both lists so existing agno values show the newly loaded group names.
			dw_list.Refresh();
			dw_print.Refresh();
		}

		/// <summary>
		/// Moves the highlight with the focus: the old row is unselected only when its number lies
		/// within 1..RowCount, and the new row is selected only when it is a real row above 0, so
		/// out-of-range numbers never reach SelectRow.
		/// </summary>
		private void dw_listBank_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e) {
			// *********************************************************
			// 거래처 목록 현재 열 선택
			// *********************************************************
			if (ib_retrieve == true) {
				return;
			}

			if (dw_list.RowCount > 0 && e.CurrentRowNumber > 0 && e.CurrentRowNumber < (dw_list.RowCount + 1)) {
				dw_list.SelectRow(e.CurrentRowNumber, false);
			}

			if (e.NewRowNumber > 0) {
				dw_list.SelectRow(e.NewRowNumber, true);
			}
		}

		/// <summary>
		/// An edit marks the current row U so save updates it, except rows already marked I, which
		/// must stay inserts.
		/// </summary>
		private void dw_listBank_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e) {
			if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "I") {
			} else {
				dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
			}
		}
		

		private void labelAdd_Click(object sender, System.EventArgs e)
		{
			// *********************************************************
			// 거래처 신규 등록
			// *********************************************************
			int li_row;

			// Unhighlights the previous row so only the new one appears selected.
			dw_list.SelectRow(dw_list.CurrentRow, false);
			li_row = dw_list.InsertRow(0);
			dw_list.SetRow(li_row);
			dw_list.SelectRow(li_row, true);
			dw_list.ScrollToRow(li_row);
			dw_list.SetItemDouble(li_row, "agNo", 0);
			dw_list.SetItemString(li_row, "row_status", "I");
		}
		
		private void labelDelete_Click(object sender, System.EventArgs e){
			// *********************************************************
			// 거래처 삭제
			// *********************************************************
			if (dw_list.CurrentRow < 1) {
				MessageBox.Show("삭제할 거래처를 선택해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if (MessageBox.Show("정말로 삭제하시겠습니까 ?", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
				return;
			}

			// 신규 등록자료 삭제 -> DB와 상관없는 자료
			if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "I") {
				dw_list.DeleteRow(dw_list.CurrentRow);
				return;
			} 

			if (oleDbConnection1.State.ToString().CompareTo(ConnectionState.Open.ToString()) == -1) {
				oleDbConnection1.Open();
			}

			string ls_sql = " delete from ";
			ls_sql = ls_sql + "\t\tacquaintanceTable ";
			ls_sql = ls_sql + "\twhere ";
			// The double a_id is written into the SQL as text, so 42 gives "a_id = 42".
			ls_sql = ls_sql + "\t\ta_id = " + dw_list.GetItemDouble(dw_list.CurrentRow, "a_id").ToString();

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			// Runs only after the statement succeeded; if ExecuteNonQuery throws, the row stays in
			// dw_list.
			dw_list.DeleteRow(dw_list.CurrentRow);
		}
		
		private void labelSave_Click(object sender, System.EventArgs e)
		{
			// *********************************************************
			// 거래처 저장
			// *********************************************************
			string ls_sql;
			int li_count = 0;

			// Commits the value still being typed in the focused cell so the checks and writes see
			// it.
			dw_list.AcceptText();

			for (int i=1; i<dw_list.RowCount+1; i++)
			{
				// Null names are caught here; names made only of spaces are caught by the Trim
				// test below.
				if (dw_list.IsItemNull(i, "acquaintance")) {
					MessageBox.Show("거래처명이 입력되지 않은 자료가 있습니다.\r\n\r\n거래처명을 입력 후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				} 

				if (dw_list.GetItemString(i, "acquaintance").Trim() == "") {
					MessageBox.Show("거래처명이 입력되지 않은 자료가 있습니다.\r\n\r\n거래처명을 입력 후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				} 

				// 변경된 자료가 존재하는지 판단하는 부분
				if (dw_list.GetItemString(i, "row_status") != "N") {
					// Counts rows not marked N; a count of 0 means there is nothing to write.
					li_count = li_count + 1;
				}
			}

			if (li_count == 0) {
				MessageBox.Show("저장할 내용이 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Compares each pair once, unchanged rows included: with 3 rows, j=1 checks k=2 and 3,
			// then j=2 checks k=3. The test is exact, so "Kim" and "kim " count as different.
			if (dw_list.RowCount > 1) {
				for (int j=1; j<dw_list.RowCount; j++) {
					for (int k=j+1; k<dw_list.RowCount+1; k++) {
						if (dw_list.GetItemString(j, "acquaintance") == dw_list.GetItemString(k, "acquaintance")) {
							MessageBox.Show("거래처명[" + dw_list.GetItemString(j, "acquaintance") + "]이 중복된 자료가 있습니다.\r\n\r\n거래처명을 확인 후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
					}
				}
			}


			if (oleDbConnection1.State.ToString().CompareTo(ConnectionState.Open.ToString()) == -1) {
				oleDbConnection1.Open();
			}

			for (int i=1; i<dw_list.RowCount+1; i++)
			{
				// Null or blank optional fields are stored as a single space, which keeps those
				// columns non-null for loadList's GetString reads.
				if (dw_list.GetItemString(i, "row_status") == "I") {
					// insert
					ls_sql = " insert ";
					ls_sql = ls_sql + "\tinto acquaintanceTable ";
					ls_sql = ls_sql + "\t\t(acquaintance, a_tel, a_address, a_memo, agNo) ";
					ls_sql = ls_sql + "\tvalues ";
					// Parameters must be added in this placeholder order because OleDb binds them
					// by position.
					ls_sql = ls_sql + "\t\t(@acquaintance, @a_tel, @a_address, @a_memo, @agNo) ";

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@acquaintance", dw_list.GetItemString(i, "acquaintance"));
					if (dw_list.IsItemNull(i, "a_tel")) {
						oleDbCommand1.Parameters.Add("@a_tel", " ");
					} else {
						if (dw_list.GetItemString(i, "a_tel").Trim() == "") {
							oleDbCommand1.Parameters.Add("@a_tel", " ");
						} else {
							oleDbCommand1.Parameters.Add("@a_tel", dw_list.GetItemString(i, "a_tel"));
						}
					}
					if (dw_list.IsItemNull(i, "a_address")) {
						oleDbCommand1.Parameters.Add("@a_address", " ");
					} else {
						if (dw_list.GetItemString(i, "a_address").Trim() == "") {
							oleDbCommand1.Parameters.Add("@a_address", " ");
						} else {
							oleDbCommand1.Parameters.Add("@a_address", dw_list.GetItemString(i, "a_address"));
						}
					}
					if (dw_list.IsItemNull(i, "a_memo")) {
						oleDbCommand1.Parameters.Add("@a_memo", " ");
					} else {
						if (dw_list.GetItemString(i, "a_memo").Trim() == "") {
							oleDbCommand1.Parameters.Add("@a_memo", " ");
						} else {
							oleDbCommand1.Parameters.Add("@a_memo", dw_list.GetItemString(i, "a_memo"));
						}
					}

					// The group number goes in as a double; 0 is the blank group entry.
					oleDbCommand1.Parameters.Add("@agNo", dw_list.GetItemDouble(i, "agNo"));

				} else if (dw_list.GetItemString(i, "row_status") == "U") {
					// update
					ls_sql = " update ";
					ls_sql = ls_sql + "\t\tacquaintanceTable ";
					ls_sql = ls_sql + "\tset ";
					ls_sql = ls_sql + "\t\tacquaintance = @acquaintance, ";
					ls_sql = ls_sql + "\t\ta_tel = @a_tel, ";
					ls_sql = ls_sql + "\t\ta_address = @a_address, ";
					ls_sql = ls_sql + "\t\ta_memo = @a_memo, ";
					ls_sql = ls_sql + "\t\tagNo = @agNo ";
					ls_sql = ls_sql + "\twhere ";
					ls_sql = ls_sql + "\t\ta_id = @a_id ";

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@acquaintance", dw_list.GetItemString(i, "acquaintance"));
					if (dw_list.IsItemNull(i, "a_tel")) {
						oleDbCommand1.Parameters.Add("@a_tel", " ");
					} else {
						if (dw_list.GetItemString(i, "a_tel").Trim() == "") {
							oleDbCommand1.Parameters.Add("@a_tel", " ");
						} else {
							oleDbCommand1.Parameters.Add("@a_tel", dw_list.GetItemString(i, "a_tel"));
						}
					}
					if (dw_list.IsItemNull(i, "a_address")) {
						oleDbCommand1.Parameters.Add("@a_address", " ");
					} else {
						if (dw_list.GetItemString(i, "a_address").Trim() == "") {
							oleDbCommand1.Parameters.Add("@a_address", " ");
						} else {
							oleDbCommand1.Parameters.Add("@a_address", dw_list.GetItemString(i, "a_address"));
						}
					}
					if (dw_list.IsItemNull(i, "a_memo")) {
						oleDbCommand1.Parameters.Add("@a_memo", " ");
					} else {
						if (dw_list.GetItemString(i, "a_memo").Trim() == "") {
							oleDbCommand1.Parameters.Add("@a_memo", " ");
						} else {
							oleDbCommand1.Parameters.Add("@a_memo", dw_list.GetItemString(i, "a_memo"));
						}
					}
					oleDbCommand1.Parameters.Add("@agNo", dw_list.GetItemDouble(i, "agNo"));
					// Added last to match its placeholder in the where clause; the missing @ does
					// not matter with positional binding.
					oleDbCommand1.Parameters.Add("a_id", dw_list.GetItemDouble(i, "a_id"));
				}

				if (dw_list.GetItemString(i, "row_status") != "N") {
					try {
						oleDbCommand1.ExecuteNonQuery();
					} catch (System.Exception error) {
						MessageBox.Show(error.Message);
					}
					oleDbCommand1.Dispose();
				}
			}
			oleDbConnection1.Close();
			// Rebuilds dw_list from the database with the current search settings.
			loadList();
			MessageBox.Show("저장이 완료되었습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			
		}

		private void labelSearch_Click(object sender, System.EventArgs e)
		{
			// *********************************************************
			// Retrieve
			// *********************************************************
			loadList();
		}

		/// <summary>
		/// After the user picks a path, exports dw_list's current rows, unsaved edits included, as
		/// an Excel 5 file with UTF-16LE encoding.
		/// </summary>
		private void labelExcel_Click(object sender, System.EventArgs e)
		{
			// *********************************************************
			// Excel로 저장하기
			// *********************************************************
			dw_list.AcceptText();

			if (saveFileDialog1.ShowDialog() == DialogResult.Cancel) {
				return;
			}

			string ls_path = saveFileDialog1.FileName;
			// Also returns on a blank file name after OK.
			if (ls_path.Trim() == "") {
				return;
			}

			dw_list.SaveAs(ls_path, Sybase.DataWindow.FileSaveAsType.Excel5, true, Sybase.DataWindow.FileSaveAsEncoding.Utf16LE);
			MessageBox.Show("[" + ls_path + "] 파일을 생성하였습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		private void labelPrint_Click(object sender, System.EventArgs e){
			// *********************************************************
			// 출력
			// *********************************************************
			dw_list.AcceptText();
			// dw_print now shows dw_list's rows in its print layout, so unsaved edits are printed
			// too; any exception from the dialog or printing is reported as a printer problem.
			dw_list.ShareData(dw_print);
			try {
				dw_print.PrintDialog();
			} catch (System.Exception) {
				MessageBox.Show("프린터 연결에 문제가 있습니다.\r\n\r\n연결 상태 또는 전원을 확인해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void label7_Click(object sender, System.EventArgs e)
		{
			// *********************************************************
			// 거래처 그룹 입력
			// *********************************************************
			int li_row;

			li_row = dw_group.InsertRow(1);
			dw_group.SetItemString(li_row, "row_status", "I");

			dw_group.SetRow(1);
			dw_group.ScrollToRow(1);
		}

		private void dw_group_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e) {
			if (dw_group.GetItemString(dw_group.CurrentRow, "row_status") == "N") {
				dw_group.SetItemString(dw_group.CurrentRow, "row_status", "U");
			}
		}
		
		private void label5_Click(object sender, System.EventArgs e)
		{
			// *********************************************************
			// 거래처 그룹 저장
			// *********************************************************
			string ls_sql = "";
			dw_group.AcceptText();

			// CurrentRow below 1 means no focused row, as with an empty group list.
			if (dw_group.CurrentRow < 1) {
				MessageBox.Show("저장할 자료가 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			for (int i=1; i<(dw_group.RowCount+1); i++) {
				if (dw_group.IsItemNull(i, "agname")) {
					MessageBox.Show("[거래처 그룹] 에서 입력되지 않은 그룹명이 있습니다.\r\n\r\n[거래처 그룹] 목록에서 빈 공간에 그룹명을 입력 또는 해당 공간을 삭제해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				} else {
					if (dw_group.GetItemString(i, "agname").Trim() == "") {
						MessageBox.Show("[거래처 그룹] 에서 입력되지 않은 그룹명이 있습니다.\r\n\r\n[거래처 그룹] 목록에서 빈 공간에 그룹명을 입력 또는 해당 공간을 삭제해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
				}
			}
			
			if (oleDbConnection1.State.ToString().CompareTo(ConnectionState.Open.ToString()) == -1) {
				oleDbConnection1.Open();
			}

			for (int i=1; i<dw_group.RowCount+1; i++) {
				if (dw_group.GetItemString(i, "row_status") == "I") {
					ls_sql = " insert into acquaintanceGroup ";
					ls_sql = ls_sql + "\t\t(agName) ";
					ls_sql = ls_sql + "\tvalues ";
					ls_sql = ls_sql + "\t\t(@agName) ";

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@agName", dw_group.GetItemString(i, "agName"));
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();
				} else if (dw_group.GetItemString(i, "row_status") == "U") {
					ls_sql = " update ";
					ls_sql = ls_sql + "\t\tacquaintanceGroup ";
					ls_sql = ls_sql + "\tset ";
					ls_sql = ls_sql + "\t\tagName = @agName ";
					ls_sql = ls_sql + "\twhere ";
					ls_sql = ls_sql + "\t\tagNo = @agNo ";

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@agName", dw_group.GetItemString(i, "agName"));
					oleDbCommand1.Parameters.Add("@agNo", dw_group.GetItemDouble(i, "agNo"));
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();
				}
			}
			oleDbConnection1.Close();
			
			// Rebuilds every group list from the database, so new groups appear with the agno
			// stored there.
			loadGroup();
			
			MessageBox.Show("저장하였습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
		
		private void label6_Click(object sender, System.EventArgs e)
		{
			// *********************************************************
			// 거래처 그룹 삭제
			// *********************************************************
			if (dw_group.CurrentRow < 1) {
				MessageBox.Show("삭제할 자료가 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			dw_group.AcceptText();

			if (MessageBox.Show("정말로 삭제하시겠습니까 ?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
				return;
			}

			// New Data
			if (dw_group.GetItemString(dw_group.CurrentRow, "row_status") == "I") {
				dw_group.DeleteRow(dw_group.CurrentRow);
				return;
			}

			string ls_sql = "";

			if (oleDbConnection1.State.ToString().CompareTo(ConnectionState.Open.ToString()) == -1) {
				oleDbConnection1.Open();
			}

			ls_sql = " delete ";
			ls_sql = ls_sql + "\t\tfrom acquaintanceGroup ";
			ls_sql = ls_sql + "\twhere ";
			ls_sql = ls_sql + "\t\tagno = " + dw_group.GetItemDouble(dw_group.CurrentRow, "agno").ToString();

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			
			oleDbConnection1.Close();
			// Removed locally first, though loadGroup then rebuilds dw_group from the database
			// anyway.
			dw_group.DeleteRow(dw_group.CurrentRow);
			
			loadGroup();
		}

		private void dw_list_MouseDown(object sender, MouseEventArgs e)
		{
			// The press position becomes the reference, so a move event at the same spot is
			// ignored.
			ip_nowMousePosition = e.Location;
		}

		private void dw_list_MouseMove(object sender, MouseEventArgs e)
		{
			// Events at the stored position return early; any real move stores the new position
			// and sends an F9 keystroke through SendKeys to the window that has focus.
			if (ip_nowMousePosition == e.Location) {
				return;
			}

			ip_nowMousePosition = e.Location;
			SendKeys.Send("{F9}");
		}
		#endregion

	}
}
