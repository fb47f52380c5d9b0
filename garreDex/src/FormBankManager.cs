/*
 * Shows one row per visible bank from the main Access database in a DataWindow list and lets the
 * user edit, save or remove the matching account record in a second Access database. loadBank
 * fills the rows from bankTable and then copies each bank's autoBank record into its row.
 * labelSave_Click validates every row first and writes nothing unless all rows pass. It then
 * inserts, updates or deletes each row's autoBank record and calls loadBank again. Both
 * connections are opened and closed inside each method, so no connection stays open between user
 * actions.
 */
namespace garreDex {
	using System.Data;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
	using System;
	using System.Data.OleDb;

	public class FormBankManager : Form {
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Cursor position, relative to the form, captured on MouseDown; MouseMove subtracts it
		/// from the screen position to drag the borderless window.
		/// </summary>
		private Point ipt_mousePoint = new Point();
		/// <summary>
		/// oleDbConnection1 reads the bank list (bankTable) and oleDbConnection2 reads and writes
		/// account records (autoBank); both are given their connection strings in the constructor.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Data.OleDb.OleDbCommand oleDbCommand2;
		private System.Windows.Forms.PictureBox pictureBoxClose;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelAddBank;
		private System.Windows.Forms.Label labelHowToBank;
		private System.ComponentModel.Container components = null;
		public event EventHandler makeUCmainStatus;

		public FormBankManager() {
			this.InitializeComponent();
			string s_path = Application.StartupPath;

			// Both data sources are built from Application.StartupPath, so the .mdb files must sit
			// in the executable's folder.
			this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + s_path + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			this.oleDbConnection2.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + s_path + "\\lanrerelBankData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER; Jet OLEDB:Global Bulk Transactions=1";

			// Replaces the absolute library path set in InitializeComponent with one under the
			// startup folder; the DataWindowObject must exist in that library.
			dw_list.LibraryList = s_path + "\\yuritdw.pbl";
			dw_list.DataWindowObject = "dw_lanrerel_brivotia_banklist";

		}

		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormBankManager));
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.label2 = new System.Windows.Forms.Label();
			this.labelAddBank = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.labelSave = new System.Windows.Forms.Label();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
			this.pictureBoxClose = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.labelHowToBank = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// dw_list
			// 
			this.dw_list.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
			this.dw_list.DataWindowObject = "dw_lanrerel_brivotia_banklist";
			this.dw_list.LibraryList = "C:\\Project\\2. Code\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_list.Location = new System.Drawing.Point(2, 88);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_list.Size = new System.Drawing.Size(676, 400);
			this.dw_list.TabIndex = 5;
			this.dw_list.Text = "dataWindowControl1";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.DimGray;
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(233, 49);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(338, 20);
			this.label2.TabIndex = 7;
			this.label2.Text = "통장을 등록후 은행 홈페이지에서 계좌를 허용해주십시오.";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelAddBank
			// 
			this.labelAddBank.BackColor = System.Drawing.Color.Transparent;
			this.labelAddBank.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelAddBank.Image = ((System.Drawing.Image)(resources.GetObject("labelAddBank.Image")));
			this.labelAddBank.Location = new System.Drawing.Point(157, 48);
			this.labelAddBank.Name = "labelAddBank";
			this.labelAddBank.Size = new System.Drawing.Size(70, 20);
			this.labelAddBank.TabIndex = 9;
			this.labelAddBank.Text = "통장 등록";
			this.labelAddBank.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelAddBank.Click += new System.EventHandler(this.labelAddBank_Click);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(2, 494);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(675, 20);
			this.label4.TabIndex = 10;
			this.label4.Text = " [지원은행] 경남,광주,국민,기업,농협,대구,부산,산업,신한,새마을금고,수협,씨티,외환,우리,우체국,전북,제일,하나은행";
			this.label4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(595, 50);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(69, 19);
			this.labelSave.TabIndex = 11;
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
			// 
			// pictureBoxClose
			// 
			this.pictureBoxClose.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxClose.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxClose.Image")));
			this.pictureBoxClose.Location = new System.Drawing.Point(654, 7);
			this.pictureBoxClose.Name = "pictureBoxClose";
			this.pictureBoxClose.Size = new System.Drawing.Size(13, 13);
			this.pictureBoxClose.TabIndex = 127;
			this.pictureBoxClose.TabStop = false;
			this.pictureBoxClose.Click += new System.EventHandler(this.pictureBoxClose_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(5, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(106, 20);
			this.label1.TabIndex = 128;
			this.label1.Text = "계좌 정보 등록";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelHowToBank
			// 
			this.labelHowToBank.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelHowToBank.Image = ((System.Drawing.Image)(resources.GetObject("labelHowToBank.Image")));
			this.labelHowToBank.Location = new System.Drawing.Point(12, 48);
			this.labelHowToBank.Name = "labelHowToBank";
			this.labelHowToBank.Size = new System.Drawing.Size(140, 20);
			this.labelHowToBank.TabIndex = 129;
			this.labelHowToBank.Text = "은행별 계좌 허용 방법";
			this.labelHowToBank.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelHowToBank.Click += new System.EventHandler(this.labelHowToBank_Click);
			// 
			// FormBankManager
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(680, 530);
			this.Controls.Add(this.labelHowToBank);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureBoxClose);
			this.Controls.Add(this.labelSave);
			this.Controls.Add(this.dw_list);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.labelAddBank);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormBankManager";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormBankManager_MouseDown);
			this.Load += new System.EventHandler(this.FormBankManager_Load);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormBankManager_MouseMove);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// e.X/e.Y are client coordinates, so this is the grab offset inside the form.
		/// </summary>
		private void FormBankManager_MouseDown(object sender, MouseEventArgs e) {
			ipt_mousePoint = new Point(e.X, e.Y);
		}

		/// <summary>
		/// Keeps the grabbed point under the cursor: pressing at (30,10) with the cursor now at
		/// screen (500,300) moves the form to (470,290).
		/// </summary>
		private void FormBankManager_MouseMove(object sender, MouseEventArgs e) {
			if(e.Button == MouseButtons.Left) {
				int x = Control.MousePosition.X - ipt_mousePoint.X;
				int y = Control.MousePosition.Y - ipt_mousePoint.Y;
				SetDesktopLocation(x, y);
			}
		}

		#region "DB - Query"
		/// <summary>
		/// Rebuilds the list from scratch and leaves every row marked unmodified, so ModifiedCount
		/// afterwards counts only the user's own edits.
		/// </summary>
		private void loadBank() {
			string s_sql = "";
			int i_row = 0;

			if(oleDbConnection1.State == System.Data.ConnectionState.Closed) oleDbConnection1.Open();

			s_sql = " select ";
			s_sql += "		bankID, bankName ";
			s_sql += "	from ";
			s_sql += "		bankTable ";
			s_sql += " where ";
			s_sql += "		bankVisible = 1 ";
			s_sql += " order by ";
			s_sql += "		bankOrder asc ";

			oleDbCommand1 = new OleDbCommand(s_sql, oleDbConnection1);
			OleDbDataReader reader = oleDbCommand1.ExecuteReader();

			// Reset drops all rows, including any unsaved edits.
			dw_list.Reset();
			while(reader.Read() == true) {
				// InsertRow(0) appends after the last row, so rows keep the bankOrder sequence;
				// the returned row number is 1-based.
				i_row = dw_list.InsertRow(0);
				dw_list.SetItemDouble(i_row, "bno", (double)reader.GetInt32(0));
				dw_list.SetItemString(i_row, "bname", reader.GetString(1));
			}
			reader.Close();
			oleDbCommand1.Dispose();

			oleDbConnection1.Close();

			// Pass two fills the account columns; rows with no autoBank record keep null account
			// columns, including abid, which later makes the save insert rather than update.
			if(oleDbConnection2.State == System.Data.ConnectionState.Closed) oleDbConnection2.Open();

			for(int i = 1; i < dw_list.RowCount + 1; i++) {
				s_sql = " select ";
				s_sql += "		abid, bankAccount, bankUserPassword, bankSn, bankUserID, bankType, bpw ";
				s_sql += " from ";
				s_sql += "		autoBank ";
				s_sql += "	where ";
				s_sql += "		bankid = " + dw_list.GetItemDouble(i, "bno");

				try {
					oleDbCommand1 = new OleDbCommand(s_sql, oleDbConnection2);
					reader = oleDbCommand1.ExecuteReader();
					// Every matching record is written into the same row, so with several records
					// for one bankid the last one read wins.
					while(reader.Read() == true) {
						dw_list.SetItemDouble(i, "abid", (double)reader.GetInt32(0));
						dw_list.SetItemString(i, "baccount", reader.GetString(1));
						dw_list.SetItemString(i, "bpassword", reader.GetString(2));
						dw_list.SetItemString(i, "bsn", reader.GetString(3));
						dw_list.SetItemString(i, "bid", reader.GetString(4));
						dw_list.SetItemString(i, "banktype", reader.GetString(5));
						dw_list.SetItemString(i, "bpw", reader.GetString(6));
					}
					reader.Close();
					oleDbCommand1.Dispose();
				} catch(Exception e) {
					// A failure is reported for that bank only and the loop moves on to the next
					// row.
					MessageBox.Show(e.Message);
				}
			}

			oleDbConnection2.Close();

			// Clears the modified flags set by the SetItem calls above, so freshly loaded data
			// does not count as a user edit.
			dw_list.ResetUpdateStatus();
		}

		private void pictureBoxClose_Click(object sender, EventArgs e) {
			this.Close();
		}

		private void FormBankManager_Load(object sender, EventArgs e) {
			this.loadBank();

			// The help form is shown modally only when its getRead() returns true.
			mideNix.FormShowHelpMemo _FormShowHelpMemo = new mideNix.FormShowHelpMemo(18);
			if(_FormShowHelpMemo.getRead()) _FormShowHelpMemo.ShowDialog();
		}

		private void labelSave_Click(object sender, EventArgs e) {
			string s_sql = "";

			// Commits any value still being edited in the DataWindow, so the checks below see it.
			dw_list.AcceptText();

			if(dw_list.RowCount == 0) {
				MessageBox.Show("저장할 계좌 정보가 없습니다.\r\n\r\n[자산관리] -> [금융자산] 에서 통장을 우선 등록해주십시오.",
						"확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			#region "유효성 체크"
			// Validation pass: the first failing row shows a warning and returns before any
			// database write, so a save is all-or-nothing at this stage.
			for(int i = 1; i < dw_list.RowCount + 1; i++) {
				// Rows whose banktype is "no" are not validated; the save loop treats them as
				// deletions.
				if(dw_list.GetItemString(i, "banktype") != "no") {
					// IsItemNull catches only null; an empty string in baccount, bpassword or bsn
					// passes these three checks.
					if(dw_list.IsItemNull(i, "baccount")) {
						MessageBox.Show("계좌 번호를 입력하지않은 자료가 있습니다.",
														"확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}

					if(dw_list.IsItemNull(i, "bpassword")) {
						MessageBox.Show("통장 비밀 번호를 입력하지않은 자료가 있습니다.",
														"확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}

					if(dw_list.IsItemNull(i, "bsn")) {
						MessageBox.Show("주민등록번호를 입력하지않은 자료가 있습니다.",
														"확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}

					// The space check runs on the untrimmed value, so a leading or trailing space
					// is rejected here before the length test.
					if(dw_list.GetItemString(i, "bsn").IndexOf(" ") > -1) {
						MessageBox.Show("주민등록번호가 올바르게 입력되지않은 자료가 있습니다.",
														"확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}

					// Only 13 or 10 characters are accepted; for example, a 12-character value
					// fails.
					if(dw_list.GetItemString(i, "bsn").Trim().Length != 13 && dw_list.GetItemString(i, "bsn").Trim().Length != 10) {
						MessageBox.Show("주민등록번호가 올바르게 입력되지않은 자료가 있습니다.",
														"확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}

					// For these four bank types, bid must also be present and non-blank.
					if(dw_list.GetItemString(i, "banktype") == "국민은행" || dw_list.GetItemString(i, "banktype") == "신한은행"
						|| dw_list.GetItemString(i, "banktype") == "대구은행" || dw_list.GetItemString(i, "banktype") == "외환은행") {
						if(dw_list.IsItemNull(i, "bid")) {
							MessageBox.Show(dw_list.GetItemString(i, "banktype") + "통장은 인터넷 뱅킹 ID 가 있어야합니다.",
														"확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						} else {
							if(dw_list.GetItemString(i, "bid").Trim() == "") {
								MessageBox.Show(dw_list.GetItemString(i, "banktype") + "통장은 인터넷 뱅킹 ID 가 있어야합니다.",
															"확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								return;
							}
						}
					}

					// For two of the four types above, bpw is required as well.
					if(dw_list.GetItemString(i, "banktype") == "대구은행" || dw_list.GetItemString(i, "banktype") == "외환은행") {
						if(dw_list.IsItemNull(i, "bpw")) {
							MessageBox.Show(dw_list.GetItemString(i, "banktype") + "통장은 인터넷 뱅킹 암호가 있어야합니다.",
														"확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						} else {
							if(dw_list.GetItemString(i, "bpw").Trim() == "") {
								MessageBox.Show(dw_list.GetItemString(i, "banktype") + "통장은 인터넷 뱅킹 암호가 있어야합니다.",
															"확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								return;
							}
						}
					}
				}
			} 
			#endregion

			if(oleDbConnection2.State == System.Data.ConnectionState.Closed) oleDbConnection2.Open();

			// Write pass: a null abid means no stored record yet, so the row is inserted;
			// otherwise the record with that abid is updated.
			for(int i = 1; i < dw_list.RowCount + 1; i++) {
				if(dw_list.GetItemString(i, "banktype") != "no") {
					try {
						if(dw_list.IsItemNull(i, "abid")) {
							#region "자료별 행 INSERT"
							s_sql = " insert into autoBank ";
							s_sql += "		(bankid, bankAccount, bankUserPassword, bankSn, bankUserID, bankType, bpw) ";
							s_sql += " values ";
							s_sql += "		(@bankid, @bankAccount, @bankUserPassword, @bankSn, @bankUserID, @bankType, @bpw) ";

							oleDbCommand1 = new OleDbCommand(s_sql, oleDbConnection2);
							// OLE DB binds parameters by position, not by name, so each Add must
							// follow the order of the placeholders in the SQL text.
							oleDbCommand1.Parameters.Add("@bankid", dw_list.GetItemDouble(i, "bno"));
							oleDbCommand1.Parameters.Add("@bankAccount", dw_list.GetItemString(i, "baccount"));
							oleDbCommand1.Parameters.Add("@bankUserPassword", dw_list.GetItemString(i, "bpassword"));
							oleDbCommand1.Parameters.Add("@bankSn", dw_list.GetItemString(i, "bsn"));

							// A bid that is blank after trimming is stored as a single space
							// rather than an empty string; bpw below follows the same rule.
							if(dw_list.GetItemString(i, "bid").Trim() == "") oleDbCommand1.Parameters.Add("@bankUserID", " ");
							else oleDbCommand1.Parameters.Add("@bankUserID", dw_list.GetItemString(i, "bid"));

							oleDbCommand1.Parameters.Add("@bankType", dw_list.GetItemString(i, "banktype"));

							if(dw_list.GetItemString(i, "bpw").Trim() == "") oleDbCommand1.Parameters.Add("@bpw", " ");
							else oleDbCommand1.Parameters.Add("@bpw", dw_list.GetItemString(i, "bpw"));
							oleDbCommand1.ExecuteNonQuery();
							oleDbCommand1.Dispose();
							#endregion
						} else {
							#region "자료별 행 UPDATE"
							s_sql = " update ";
							s_sql += "		autoBank ";
							s_sql += "	set ";
							s_sql += "		bankAccount = @bankAccount, ";
							s_sql += "		bankUserPassword = @bankUserPassword, ";
							s_sql += "		bankSn = @bankSn, ";
							s_sql += "		bankUserID = @bankUserID, ";
							s_sql += "		bankType = @bankType, ";
							s_sql += "		bpw = @bpw ";
							s_sql += "	where ";
							s_sql += "		abid = @abid ";

							oleDbCommand1 = new OleDbCommand(s_sql, oleDbConnection2);
							oleDbCommand1.Parameters.Add("@bankAccount", dw_list.GetItemString(i, "baccount"));
							oleDbCommand1.Parameters.Add("@bankUserPassword", dw_list.GetItemString(i, "bpassword"));
							oleDbCommand1.Parameters.Add("@bankSn", dw_list.GetItemString(i, "bsn"));

							if(dw_list.GetItemString(i, "bid").Trim() == "") oleDbCommand1.Parameters.Add("@bankUserID", " ");
							else oleDbCommand1.Parameters.Add("@bankUserID", dw_list.GetItemString(i, "bid"));

							oleDbCommand1.Parameters.Add("@bankType", dw_list.GetItemString(i, "banktype"));

							if(dw_list.GetItemString(i, "bpw").Trim() == "") oleDbCommand1.Parameters.Add("@bpw", " ");
							else oleDbCommand1.Parameters.Add("@bpw", dw_list.GetItemString(i, "bpw"));
							// @abid is added last because the WHERE placeholder comes after all
							// SET placeholders.
							oleDbCommand1.Parameters.Add("@abid", dw_list.GetItemDouble(i, "abid"));
							oleDbCommand1.ExecuteNonQuery();
							oleDbCommand1.Dispose();
							#endregion
						}
					} catch(Exception ex) {
						// An insert or update error only skips that row, so the other rows are
						// still saved.
						MessageBox.Show(ex.Message);
					}

				} else {
					// A row switched to "no" that still has a stored record gets that record
					// deleted; a "no" row with no record needs no action.
					if(!dw_list.IsItemNull(i, "abid")) {
						#region "은행 자료 선택 안한 값"
						s_sql = " delete ";
						s_sql += "		from autoBank ";
						s_sql += "	where ";
						s_sql += "		abid = @abid ";

						oleDbCommand1 = new OleDbCommand(s_sql, oleDbConnection2);
						oleDbCommand1.Parameters.Add("@abid", dw_list.GetItemDouble(i, "abid"));
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
						#endregion
					}
				}
			}

			oleDbConnection2.Close();

			// Reloading picks up the abid values that the database assigned to new records.
			// Without it, a second save would insert those rows again instead of updating them.
			this.loadBank();

			MessageBox.Show("계좌 정보를 저장하였습니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		private void labelAddBank_Click(object sender, EventArgs e) {
			bool b_edit = false;

			#region "은행관리"
			valteRen.FormMiniBankManager FormMiniBankManager = new valteRen.FormMiniBankManager();
			FormMiniBankManager.ShowDialog();

			// Everything below runs only when the bank dialog reports that it saved something,
			// because only then does the list have to be rebuilt.
			if(FormMiniBankManager.checkSave()) {
				dw_list.AcceptText();
				// ModifiedCount is counted since the last ResetUpdateStatus in loadBank, so it
				// reflects only the user's unsaved edits.
				if(dw_list.ModifiedCount > 0) b_edit = true;

				if(b_edit) {
					if(MessageBox.Show("통장이 추가, 정정되어 목록을 새로 읽어와야합니다.\r\n\r\n현재 내용을 우선 저장하시겠습니까 ?\r\n\r\n" +
						"[아니오] 를 클릭하시면 현재 입력중인 내용을 취소하고 새로 읽어옵니다.", "확인",
						MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
						// labelSave_Click reloads the list itself when it succeeds; if its
						// validation fails it returns early and the list is not reloaded.
						this.labelSave_Click(sender, e);
					} else {
						// Choosing No reloads the list and discards the pending edits.
						this.loadBank();
					}
				} else {
					this.loadBank();
				}
			}
			#endregion
		}

		#endregion

		private void labelHowToBank_Click(object sender, EventArgs e) {
			FormHowToBank _FormHowToBank = new FormHowToBank();
			_FormHowToBank.ShowDialog();
		}
	}
}
