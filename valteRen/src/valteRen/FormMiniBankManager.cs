/*
 * Manages the bank accounts stored in bankTable of a Jet database that sits beside the executable,
 * and shows them in a DataWindow grid filtered by account type and by active or closed status.
 * readBank fills the grid and replaces each stored balance with a sum that getRemainedMoney
 * computes from bankDetail. The user then adds, edits, deletes or reorders rows, and a hidden
 * row_status column ('I' new, 'U' changed, 'N' once saved) tells saveBankList and
 * saveBankListOrder which rows to write. Deleting a stored bank is written at once, while new and
 * edited rows wait for the save button. Every query goes through one shared connection and one
 * command field, and ib_save records that data changed, for callers through checkSave.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Data;
using System.Data.OleDb;
using System.Drawing.Printing;

namespace valteRen
{
	/// <summary>
	/// Borderless window with no taskbar entry. It is dragged by its background and two labels and
	/// closed by the close label; its state is the grid plus the flags below.
	/// </summary>
	public class FormMiniBankManager : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBoxBg;
		private System.Windows.Forms.Label labelClose;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.RadioButton radioButtonBankN;
		private System.Windows.Forms.ComboBox comboBoxBankType;
		private System.Windows.Forms.Label labelBankDetail;
		private System.Windows.Forms.Label labelBankSave;
		private System.Windows.Forms.Label labelBankDelete;
		private System.Windows.Forms.Label labelBankAdd;
		private System.Windows.Forms.RadioButton radioButtonBankY;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Grid whose columns (bankID, bankName, bankMoney, o_bankMoney, accountType, bankOrder,
		/// bankStatus, row_status and others) are the names used by every GetItem and SetItem call
		/// here; rows are numbered from 1.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_listBank;
		/// <summary>
		/// Cursor offset inside the pressed control, stored on mouse down and subtracted from the
		/// screen position while dragging.
		/// </summary>
		private System.Drawing.Point ipt_mousePoint = new Point();
		/// <summary>
		/// Set after any write to the database, or when the detail form reports a save; read
		/// through checkSave.
		/// </summary>
		private bool	ib_save = false;
		/// <summary>
		/// True while readBank fills the grid, so ItemChanged and RowFocusChanging ignore the
		/// programmatic inserts and do not mark rows as changed.
		/// </summary>
		private bool	ib_retrieve = false;
		/// <summary>
		/// Shared by every query in this class. getRemainedMoney opens it without checking its
		/// state, so it must be closed before that method is called.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		/// <summary>
		/// Replaced by a new command for each statement and disposed after that statement runs.
		/// </summary>
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItemBankMoveTop;
		private System.Windows.Forms.MenuItem menuItemBankMoveUp;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItemBankMoveDown;
		private System.Windows.Forms.MenuItem menuItemBankMoveBottom;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds the controls, points the connection at the database file in the startup folder,
		/// and binds the grid to its layout object from the library file in the same folder.
		/// </summary>
		public FormMiniBankManager()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
			string CurrPath = Application.StartupPath;
			this.oleDbConnection1.ConnectionString = @"Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=""" 
				+ CurrPath + @"\lanrerelData.mdb"";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=""Microsoft.Jet.OLEDB.4.0"";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
				// The layout object comes from this library, so both the library and the object
				// name must be set before the grid can hold rows.
				dw_listBank.LibraryList = CurrPath + "\\yuritdw.pbl";
				dw_listBank.DataWindowObject = "dw_ap_banklist";
				dw_listBank.SetRedrawOn();
		}

		/// <summary>
		/// 사용하고 있는 모든 리소스를 정리합니다.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormMiniBankManager));
			this.pictureBoxBg = new System.Windows.Forms.PictureBox();
			this.labelClose = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.labelPrint = new System.Windows.Forms.Label();
			this.radioButtonBankN = new System.Windows.Forms.RadioButton();
			this.comboBoxBankType = new System.Windows.Forms.ComboBox();
			this.labelBankDetail = new System.Windows.Forms.Label();
			this.labelBankSave = new System.Windows.Forms.Label();
			this.labelBankDelete = new System.Windows.Forms.Label();
			this.labelBankAdd = new System.Windows.Forms.Label();
			this.radioButtonBankY = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.dw_listBank = new Sybase.DataWindow.DataWindowControl();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItemBankMoveTop = new System.Windows.Forms.MenuItem();
			this.menuItemBankMoveUp = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItemBankMoveDown = new System.Windows.Forms.MenuItem();
			this.menuItemBankMoveBottom = new System.Windows.Forms.MenuItem();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pictureBoxBg
			// 
			this.pictureBoxBg.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxBg.BackgroundImage")));
			this.pictureBoxBg.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxBg.Name = "pictureBoxBg";
			this.pictureBoxBg.Size = new System.Drawing.Size(800, 390);
			this.pictureBoxBg.TabIndex = 0;
			this.pictureBoxBg.TabStop = false;
			this.pictureBoxBg.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBg_MouseMove);
			this.pictureBoxBg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBg_MouseDown);
			// 
			// labelClose
			// 
			this.labelClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelClose.Image = ((System.Drawing.Image)(resources.GetObject("labelClose.Image")));
			this.labelClose.Location = new System.Drawing.Point(779, 7);
			this.labelClose.Name = "labelClose";
			this.labelClose.Size = new System.Drawing.Size(13, 13);
			this.labelClose.TabIndex = 1;
			this.labelClose.Click += new System.EventHandler(this.labelClose_Click);
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.Location = new System.Drawing.Point(9, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 23);
			this.label1.TabIndex = 2;
			this.label1.Text = "통장 관리";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBg_MouseMove);
			this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBg_MouseDown);
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(718, 357);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 109;
			this.labelPrint.Text = "프 린 트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// radioButtonBankN
			// 
			this.radioButtonBankN.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonBankN.Image")));
			this.radioButtonBankN.Location = new System.Drawing.Point(247, 39);
			this.radioButtonBankN.Name = "radioButtonBankN";
			this.radioButtonBankN.Size = new System.Drawing.Size(92, 18);
			this.radioButtonBankN.TabIndex = 103;
			this.radioButtonBankN.Text = "해지/만기";
			// 
			// comboBoxBankType
			// 
			this.comboBoxBankType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBankType.Items.AddRange(new object[] {
																  "전체통장",
																  "예금",
																  "적금",
																  "대출",
																  "펀드"});
			this.comboBoxBankType.Location = new System.Drawing.Point(73, 36);
			this.comboBoxBankType.Name = "comboBoxBankType";
			this.comboBoxBankType.Size = new System.Drawing.Size(93, 20);
			this.comboBoxBankType.TabIndex = 110;
			this.comboBoxBankType.SelectedIndexChanged += new System.EventHandler(this.comboBoxBankType_SelectedIndexChanged);
			// 
			// labelBankDetail
			// 
			this.labelBankDetail.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelBankDetail.Image = ((System.Drawing.Image)(resources.GetObject("labelBankDetail.Image")));
			this.labelBankDetail.Location = new System.Drawing.Point(640, 357);
			this.labelBankDetail.Name = "labelBankDetail";
			this.labelBankDetail.Size = new System.Drawing.Size(76, 20);
			this.labelBankDetail.TabIndex = 108;
			this.labelBankDetail.Text = "입출금 관리";
			this.labelBankDetail.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.labelBankDetail.Click += new System.EventHandler(this.labelBankDetail_Click);
			// 
			// labelBankSave
			// 
			this.labelBankSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelBankSave.Image = ((System.Drawing.Image)(resources.GetObject("labelBankSave.Image")));
			this.labelBankSave.Location = new System.Drawing.Point(718, 37);
			this.labelBankSave.Name = "labelBankSave";
			this.labelBankSave.Size = new System.Drawing.Size(76, 20);
			this.labelBankSave.TabIndex = 107;
			this.labelBankSave.Text = "저   장";
			this.labelBankSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.labelBankSave.Click += new System.EventHandler(this.labelBankSave_Click);
			// 
			// labelBankDelete
			// 
			this.labelBankDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelBankDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelBankDelete.Image")));
			this.labelBankDelete.Location = new System.Drawing.Point(640, 37);
			this.labelBankDelete.Name = "labelBankDelete";
			this.labelBankDelete.Size = new System.Drawing.Size(76, 20);
			this.labelBankDelete.TabIndex = 106;
			this.labelBankDelete.Text = "통장 삭제";
			this.labelBankDelete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.labelBankDelete.Click += new System.EventHandler(this.labelBankDelete_Click);
			// 
			// labelBankAdd
			// 
			this.labelBankAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelBankAdd.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.labelBankAdd.ForeColor = System.Drawing.Color.Tomato;
			this.labelBankAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelBankAdd.Image")));
			this.labelBankAdd.Location = new System.Drawing.Point(562, 37);
			this.labelBankAdd.Name = "labelBankAdd";
			this.labelBankAdd.Size = new System.Drawing.Size(76, 20);
			this.labelBankAdd.TabIndex = 105;
			this.labelBankAdd.Text = "통장 등록";
			this.labelBankAdd.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.labelBankAdd.Click += new System.EventHandler(this.labelBankAdd_Click);
			// 
			// radioButtonBankY
			// 
			this.radioButtonBankY.Checked = true;
			this.radioButtonBankY.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonBankY.Image")));
			this.radioButtonBankY.Location = new System.Drawing.Point(181, 39);
			this.radioButtonBankY.Name = "radioButtonBankY";
			this.radioButtonBankY.Size = new System.Drawing.Size(61, 18);
			this.radioButtonBankY.TabIndex = 102;
			this.radioButtonBankY.TabStop = true;
			this.radioButtonBankY.Text = "사용중";
			this.radioButtonBankY.CheckedChanged += new System.EventHandler(this.radioButtonBankY_CheckedChanged);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.White;
			this.label2.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
			this.label2.Location = new System.Drawing.Point(10, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(76, 16);
			this.label2.TabIndex = 104;
			this.label2.Text = "통장 유형";
			// 
			// dw_listBank
			// 
			this.dw_listBank.ContextMenu = this.contextMenu1;
			this.dw_listBank.DataWindowObject = "";
			this.dw_listBank.LibraryList = "";
			this.dw_listBank.Location = new System.Drawing.Point(1, 63);
			this.dw_listBank.Name = "dw_listBank";
			this.dw_listBank.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_listBank.Size = new System.Drawing.Size(798, 288);
			this.dw_listBank.TabIndex = 111;
			this.dw_listBank.Text = "dataWindowControl1";
			this.dw_listBank.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_listBank_RowFocusChanging);
			this.dw_listBank.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_listBank_ItemChanged);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemBankMoveTop,
																						 this.menuItemBankMoveUp,
																						 this.menuItem1,
																						 this.menuItemBankMoveDown,
																						 this.menuItemBankMoveBottom});
			// 
			// menuItemBankMoveTop
			// 
			this.menuItemBankMoveTop.Index = 0;
			this.menuItemBankMoveTop.Text = "최상위로 이동";
			this.menuItemBankMoveTop.Click += new System.EventHandler(this.menuItemBankMoveTop_Click);
			// 
			// menuItemBankMoveUp
			// 
			this.menuItemBankMoveUp.Index = 1;
			this.menuItemBankMoveUp.Text = "위로 이동";
			this.menuItemBankMoveUp.Click += new System.EventHandler(this.menuItemBankMoveUp_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 2;
			this.menuItem1.Text = "-";
			// 
			// menuItemBankMoveDown
			// 
			this.menuItemBankMoveDown.Index = 3;
			this.menuItemBankMoveDown.Text = "아래로 이동";
			this.menuItemBankMoveDown.Click += new System.EventHandler(this.menuItemBankMoveDown_Click);
			// 
			// menuItemBankMoveBottom
			// 
			this.menuItemBankMoveBottom.Index = 4;
			this.menuItemBankMoveBottom.Text = "최하위로 이동";
			this.menuItemBankMoveBottom.Click += new System.EventHandler(this.menuItemBankMoveBottom_Click);
			// 
			// label3
			// 
			this.label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
			this.label3.Location = new System.Drawing.Point(10, 361);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(462, 17);
			this.label3.TabIndex = 112;
			this.label3.Text = "[통장 목록] 에서 마우스 오른쪽 버튼을 클릭하여 통장 순서를 조정할 수 있습니다.";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBg_MouseMove);
			this.label3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBg_MouseDown);
			// 
			// FormMiniBankManager
			// 
			this.ClientSize = new System.Drawing.Size(800, 390);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.dw_listBank);
			this.Controls.Add(this.labelPrint);
			this.Controls.Add(this.radioButtonBankN);
			this.Controls.Add(this.comboBoxBankType);
			this.Controls.Add(this.labelBankDetail);
			this.Controls.Add(this.labelBankSave);
			this.Controls.Add(this.labelBankDelete);
			this.Controls.Add(this.labelBankAdd);
			this.Controls.Add(this.radioButtonBankY);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labelClose);
			this.Controls.Add(this.pictureBoxBg);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormMiniBankManager";
			this.ShowInTaskbar = false;
			this.Text = "FormMiniBankManager";
			this.Load += new System.EventHandler(this.FormMiniBankManager_Load);
			this.ResumeLayout(false);

		}
		#endregion
		private void labelClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Deletes the current bank. A row that was never saved is only dropped from the grid. A
		/// stored bank is refused while a visible card or a fixed-output entry points at it;
		/// otherwise it is hidden at once and its bankDetail history is kept.
		/// </summary>
		private void labelBankDelete_Click(object sender, System.EventArgs e)
		{
			string SqlText;
			string ls_title = "";
			int li_rowCount = 0;
			// 통장 삭제 버튼

			// 통장을 선택했는지 확인
			if (dw_listBank.CurrentRow < 1) {
				MessageBox.Show("삭제할 통장을 선택해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// 정말 삭제하시겠습니까 ?
			if (MessageBox.Show("정말로 삭제하시겠습니까 ?", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.No ) {
				return;
			}
			// 통장을 추가만 한 경우는 그냥 리스트에서 삭제한다.
			if (this.dw_listBank.GetItemString(this.dw_listBank.CurrentRow, "row_status") == "I") {
				// DeleteRow moves the row into the DataWindow delete buffer, so the next
				// saveBankList counts it in DeletedCount.
				dw_listBank.DeleteRow(dw_listBank.CurrentRow);
				return;
			}
			// 통장 삭제
			if(MessageBox.Show("통장은 삭제되어도 거래 내역은 남습니다.\r\n\r\n"
				+ "거래 내역까지 삭제하시려면 [아니오] 를 클릭후 [입출금 관리] 를 클릭하여 거래 내역을 우선 삭제해주십시오.\r\n\r\n"
				+ "정말로 통장을 삭제하시겠습니까 ?",
				"알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.No ) {
				return;
			}

			// 신용카드에서 설정 되어있는 통장인지 체크
			SqlText = " select ";
			SqlText = SqlText + "		cardID, cardMemo ";
			SqlText = SqlText + "	from ";
			SqlText = SqlText + "		cardTable ";
			SqlText = SqlText + "	where ";
			SqlText = SqlText + "		bankid = " + dw_listBank.GetItemDouble(dw_listBank.CurrentRow, "bankid").ToString();
			SqlText = SqlText + "		and cardVisible > 0 ";

			if(oleDbConnection1.State == ConnectionState.Closed) {
				oleDbConnection1.Open();
			}
			// Each matching card adds its memo to ls_title, joined with ', ', so two cards A and B
			// produce 'A, B' in the warning.
			oleDbCommand1 = new OleDbCommand(SqlText, oleDbConnection1);
			OleDbDataReader reader = oleDbCommand1.ExecuteReader();

			ls_title = "";
			li_rowCount = 0;
			while(reader.Read()) {
				if (li_rowCount > 0) {
					ls_title = ls_title + ", ";
				}
				li_rowCount = li_rowCount + 1;
				ls_title = ls_title + reader.GetString(1);
			}
			reader.Close();
			oleDbCommand1.Dispose();

			// Any reference blocks the delete, and the connection opened above is closed before
			// returning.
			if (li_rowCount > 0) {
				MessageBox.Show("해당 은행은 '" + ls_title + "' 카드에서\r\n현재 결제 은행으로 지정되어 있어서 삭제할 수 없습니다.\r\n\r\n"
					+ "카드 설정 사항과 은행을 확인후 삭제하십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				oleDbConnection1.Close();
				return;
			}

			// 고정지출 관리에서 설정 되어있는 통장인지 체크
			SqlText = " select ";
			SqlText = SqlText + "		fixedID, noteMemo ";
			SqlText = SqlText + "	from ";
			SqlText = SqlText + "		fixedOutput ";
			SqlText = SqlText + "	where ";
			SqlText = SqlText + "		bankid = " + dw_listBank.GetItemDouble(dw_listBank.CurrentRow, "bankid").ToString();
			// A bank counts as used when it is either the source (bankid) or the target (t_bankid)
			// of a fixed-output entry.
			SqlText = SqlText + "		or t_bankid = " + dw_listBank.GetItemDouble(dw_listBank.CurrentRow, "bankid").ToString();

			oleDbCommand1 = new OleDbCommand(SqlText, oleDbConnection1);
			reader = oleDbCommand1.ExecuteReader();

			ls_title = "";
			li_rowCount = 0;
			while(reader.Read()) {
				if (li_rowCount > 0) {
					ls_title = ls_title + ", ";
				}
				li_rowCount = li_rowCount + 1;
				ls_title = ls_title + reader.GetString(1);
			}
			reader.Close();
			oleDbCommand1.Dispose();

			if (li_rowCount > 0) {
				MessageBox.Show("해당 은행은 [고정 지출 관리] 의 '" + ls_title + "' 에서\r\n출금 또는 입금 은행으로 지정되어 있어서 삭제할 수 없습니다.\r\n\r\n"
					+ "[고정 지출 관리] 에서 은행을 확인후 삭제하십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				oleDbConnection1.Close();
				return;
			}

			// 통장 거래 내역 건수 확인
			SqlText = " select ";
			SqlText = SqlText + "		count (bankid) ";
			SqlText = SqlText + "	from ";
			SqlText = SqlText + "		noteDetail ";
			SqlText = SqlText + " where ";
			SqlText = SqlText + "		bankid = " + dw_listBank.GetItemDouble(dw_listBank.CurrentRow, "bankid").ToString();
			oleDbCommand1 = new OleDbCommand(SqlText, oleDbConnection1);
			// A failing count is caught so that the delete carries on.
			try {
				int recordCount = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
			} catch (Exception ex) {
				string asdf = ex.Message;
			}
			oleDbCommand1.Dispose();

			SqlText = " update ";
			SqlText = SqlText + "		bankTable ";
			SqlText = SqlText + "	set ";
			SqlText = SqlText + "		bankVisible = 0, ";
			// The row stays in bankTable but no longer matches the bankVisible = 1 filter of
			// readBank, and its name gets the deleted prefix passed as a parameter.
			SqlText = SqlText + "		bankName = @bankName ";
			SqlText = SqlText + "	where ";
			SqlText = SqlText + "		bankid = " + dw_listBank.GetItemDouble(dw_listBank.CurrentRow, "bankid").ToString();
			oleDbCommand1 = new OleDbCommand(SqlText, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@bankName", "[삭제]" + dw_listBank.GetItemString(dw_listBank.CurrentRow, "bankname"));
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			// 동기화추가 2004/10/15 ------------------
			SqlText = " insert into deletedNoteID ";
			SqlText = SqlText + "		(noteID, chk) ";
			SqlText = SqlText + "	values ";
			// The removed id is logged in deletedNoteID together with the table name 'bankTable'.
			SqlText = SqlText + "		(" + dw_listBank.GetItemDouble(dw_listBank.CurrentRow, "bankid").ToString() + ", 'bankTable') ";
			oleDbCommand1 = new OleDbCommand(SqlText, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();
			// 동기화추가 끝 2004/10/15 --------------

			oleDbConnection1.Close();

			// 리스트에서 삭제
			dw_listBank.RowsDiscard(dw_listBank.CurrentRow, dw_listBank.CurrentRow, Sybase.DataWindow.DataBuffer.Primary);
			// The row was removed with RowsDiscard, which does not move it to the delete buffer,
			// so a later saveBankList does not also issue a hard delete for it.
			MessageBox.Show("선택하신 통장이 삭제되었습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			ib_save = true;
		}

		/// <summary>
		/// InsertRow(1) places the new row at the top, before the current first row. It is marked
		/// 'I', so saveBankList inserts it and the delete button can drop it without touching the
		/// database.
		/// </summary>
		private void labelBankAdd_Click(object sender, System.EventArgs e)
		{
			if (dw_listBank.RowCount > 0) dw_listBank.SetColumn("bankName");
			if (dw_listBank.RowCount == 0) dw_listBank.Reset();
			try {
				int ll_row;
				int ll_currentRow;
				ll_currentRow = dw_listBank.CurrentRow;
				ll_row = dw_listBank.InsertRow(1);
				dw_listBank.SetItemString(ll_row, "row_status", "I");
				// The highlight moves from the previous current row to the new row, as
				// RowFocusChanging does when the user moves between rows.
				dw_listBank.SelectRow(ll_currentRow, false);
				dw_listBank.SelectRow(ll_row, true);
				dw_listBank.SetRow(ll_row);
			} catch (Exception ex) {
				MessageBox.Show(ex.Message);
			}
		}
		/// <summary>
		/// Lets the caller ask whether this window changed any data.
		/// </summary>
		public bool checkSave() {
			return this.ib_save;
		}
		private void FormMiniBankManager_Load(object sender, System.EventArgs e)
		{
			// Setting the first index raises SelectedIndexChanged, which runs readBank, so this is
			// what fills the grid when the window opens.
			this.comboBoxBankType.SelectedIndex = 0;
		}
		/// <summary>
		/// Reloads the grid with the visible banks that match the status buttons and the type
		/// combo, sorted by bankOrder. It then overwrites each row's bankMoney and o_bankMoney with
		/// the balance up to today from getRemainedMoney, so the bankMoney read from bankTable is
		/// only a placeholder.
		/// </summary>
		private void readBank() {
			string SqlText;
			int li_row;
			long ll_remainedMoney;

			// 통장 읽기
			SqlText = " select ";
			SqlText = SqlText + "		bankID, bankName, bankAccountNumber, bankMoney, bankMemo, accountType, bankOrder, bankDate, bankStatus ";
			SqlText = SqlText + "	from ";
			SqlText = SqlText + "		bankTable ";
			SqlText = SqlText + " where ";
			SqlText = SqlText + "		bankVisible = 1 ";
			// Only button Y is tested; when it is unchecked, closed or matured banks (bankStatus
			// 'N') are listed.
			if (this.radioButtonBankY.Checked) {
				SqlText = SqlText + "		and bankStatus = 'Y' ";
			} else {
				SqlText = SqlText + "		and bankStatus = 'N' ";
			}
			// Combo index 0 adds no filter, and indexes 1 to 4 select accountType 0 to 3. For
			// example, index 3 adds accountType = 2.
			if (this.comboBoxBankType.SelectedIndex == 1) {
				SqlText = SqlText + "		and accountType = 0 ";
			} else if(this.comboBoxBankType.SelectedIndex == 2) {
				SqlText = SqlText + "		and accountType = 1 ";
			} else if(this.comboBoxBankType.SelectedIndex == 3) {
				SqlText = SqlText + "		and accountType = 2 ";
			} else if(this.comboBoxBankType.SelectedIndex == 4) {
				SqlText = SqlText + "		and accountType = 3 ";
			}
			SqlText = SqlText + " order by ";
			SqlText = SqlText + "		bankOrder asc ";
			if(this.oleDbConnection1.State == ConnectionState.Closed) {
				this.oleDbConnection1.Open();
			}

			try {
				oleDbCommand1 = new OleDbCommand(SqlText, oleDbConnection1);
				OleDbDataReader reader = oleDbCommand1.ExecuteReader();

				// Set before Reset so the grid events raised by the inserts are ignored; it is
				// cleared again on both the normal path and the error path.
				ib_retrieve = true;
				dw_listBank.Reset();
				dw_listBank.SetRedrawOff();
				while(reader.Read()) {
					// InsertRow(0) appends at the end, so the rows keep the bankOrder sorting of
					// the query.
					li_row = dw_listBank.InsertRow(0);
					dw_listBank.SetItemDouble(li_row, "bankID", reader.GetInt32(0));
					dw_listBank.SetItemString(li_row, "bankName", reader.GetString(1));
					dw_listBank.SetItemString(li_row, "bankAccountNumber", reader.GetString(2));
					dw_listBank.SetItemDouble(li_row, "bankMoney", reader.GetInt32(3));
					// o_bankMoney keeps the loaded balance, so saveBankList can tell whether the
					// user edited bankMoney.
					dw_listBank.SetItemDouble(li_row, "o_bankMoney", reader.GetInt32(3));
					dw_listBank.SetItemString(li_row, "bankMemo", reader.GetString(4));
					dw_listBank.SetItemDouble(li_row, "accountType", reader.GetInt32(5));
					dw_listBank.SetItemDouble(li_row, "bankOrder", reader.GetInt32(6));
					dw_listBank.SetItemString(li_row, "bankDate", reader.GetString(7));
					dw_listBank.SetItemString(li_row, "bankStatus", reader.GetString(8));
				}
				ib_retrieve = false;
				reader.Close();
				oleDbCommand1.Dispose();
			} catch (Exception e) {
				ib_retrieve = false;
				MessageBox.Show(e.Message);
			}
			// Must happen before the loop below, because getRemainedMoney opens the connection for
			// each row without checking its state.
			oleDbConnection1.Close();

			string toDate;
			// toDate is the current yyyyMM with the month padded to two digits; month 3 gives the
			// year followed by '03'.
			toDate = System.DateTime.Now.Year.ToString();
			if (System.DateTime.Now.Month < 10) {
				toDate = toDate + "0" + System.DateTime.Now.Month.ToString();
			} else {
				toDate = toDate + System.DateTime.Now.Month.ToString();
			}
			for(li_row = 1; li_row < dw_listBank.RowCount + 1; li_row ++) {
				ll_remainedMoney = getRemainedMoney(Convert.ToInt32(dw_listBank.GetItemDouble(li_row, "bankID")), toDate);
				dw_listBank.SetItemDouble(li_row, "bankMoney", Convert.ToDouble(ll_remainedMoney));
				dw_listBank.SetItemDouble(li_row, "o_bankMoney", Convert.ToDouble(ll_remainedMoney));
			}

			dw_listBank.SetRedrawOn();
			dw_listBank.Refresh();
			// The first row becomes current and highlighted when the list is not empty.
			if(dw_listBank.RowCount > 0) {
				dw_listBank.SetRow(1);
				dw_listBank.SelectRow(1, true);
			}
		}
		/// <summary>
		/// Returns a bank's balance as the sum of its bankDetail rows dated up to a cutoff. Entries
		/// with bankType 1 add their bankMoney and every other type subtracts it. as_toDate is a
		/// yyyyMM month string that is extended here to a full yyyyMMdd bound.
		/// </summary>
		private long getRemainedMoney(int ai_bank, string as_toDate) {
			string SqlText;
			string toDate;
			long   li_remainedMoney = 0L;

			// Opened without a state check, so callers must have closed the connection first.
			oleDbConnection1.Open();
			toDate = System.DateTime.Now.Year.ToString();
			if (System.DateTime.Now.Month < 10) {
				toDate = toDate + "0" + System.DateTime.Now.Month.ToString();
			} else {
				toDate = toDate + System.DateTime.Now.Month.ToString();
			}
			// For the current month the cutoff is today's day, so day 7 gives yyyyMM + '07'. For
			// any other month '32' is appended; it sorts after every real day, so the whole month
			// is included.
			if(as_toDate == toDate) {
				if (System.DateTime.Now.Day < 10) {
					as_toDate = as_toDate + "0" + System.DateTime.Now.Day.ToString();
				} else {
					as_toDate = as_toDate + System.DateTime.Now.Day.ToString();
				}
			} else {
				as_toDate = as_toDate + "32";
			}

			li_remainedMoney = 0L;
			SqlText = " select ";
			SqlText = SqlText + "		bankMoney, bankType ";
			SqlText = SqlText + "	from ";
			SqlText = SqlText + "		bankDetail ";
			SqlText = SqlText + "	where ";
			SqlText = SqlText + "		bankID = " + ai_bank.ToString();
			// bankDate (yyyyMM) and bankDateDay (dd) are joined into an 8-character yyyyMMdd
			// string and compared as text, so the lower bound '00000000' admits every earlier
			// entry.
			SqlText = SqlText + "		and bankDate+bankDateDay between '00000000' and '" + as_toDate + "'";
			SqlText = SqlText + "	order by";
			SqlText = SqlText + "		bankDate+bankDateDay asc";
			oleDbCommand1 = new OleDbCommand(SqlText, oleDbConnection1);
			OleDbDataReader reader = oleDbCommand1.ExecuteReader();
			while(reader.Read()) {
				// Example: a deposit of 10000 with type 1 and a withdrawal of 3000 with any other
				// type give 7000.
				if (reader.GetInt32(1) == 1) {
					// 예금
					li_remainedMoney = li_remainedMoney + reader.GetInt32(0);
				} else {
					// 출금
					li_remainedMoney = li_remainedMoney - reader.GetInt32(0);
				}
			}
			reader.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			return li_remainedMoney;
		}
		private void comboBoxBankType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Any change of the type filter reloads the list and drops unsaved grid edits.
			this.readBank();
		}

		/// <summary>
		/// Only this button has a handler. Checking the other button unchecks this one and raises
		/// this event too, so switching in either direction reloads the list.
		/// </summary>
		private void radioButtonBankY_CheckedChanged(object sender, System.EventArgs e)
		{
			this.readBank();
		}

		/// <summary>
		/// Checks every row for a null name and for an apostrophe before handing over to
		/// saveBankList, which applies further checks.
		/// </summary>
		private void labelBankSave_Click(object sender, System.EventArgs e)
		{
			// 저장 버튼 클릭

			// 통장 이름 체크
			dw_listBank.AcceptText();
			for(int li_row = 1; li_row < dw_listBank.RowCount + 1; li_row ++) {
				if (dw_listBank.IsItemNull(li_row, "bankname")) {
					MessageBox.Show("통장 이름을 입력하지않은 통장이 있습니다.\r\n\r\n확인 후 다시 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				if (dw_listBank.GetItemString(li_row, "bankname").IndexOf("'") > 0) {
					MessageBox.Show("통장 이름에 ' 를 포함하지 말아주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}
			saveBankList();
		}

		/// <summary>
		/// Writes pending grid changes in a fixed order: validate the rows, warn about names reused
		/// by hidden banks, hard-delete rows in the delete buffer, then insert 'I' rows and update
		/// 'U' rows. A new bank also gets an opening bankDetail deposit of its entered balance. An
		/// edited balance gets a correcting bankDetail entry for the difference. Afterwards the
		/// grid is reloaded and every row is set to 'N'.
		/// </summary>
		private void saveBankList() {
			// 통장 리스트 저장
			string SqlText;
			string yearMonth;
			string ls_temp;
			string ls_day;
			int    li_row;
			int    li_testRow;
			long   ll_newBankId = 0L;
			int    li_maxOrder = 0;
			int ll_treeID;
			string ls_cardMemo;
			int li_rowCount;
			bool lb_insertFailed = false;

			// yearMonth ends up as today's yyyyMMdd, whatever its name suggests. Month and day are
			// padded, so month 3 and day 7 give the year followed by '0307', later split by
			// Substring(0, 6) and Substring(6, 2).
			if(System.DateTime.Now.Month > 9) {
				yearMonth = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString();
			} else {
				yearMonth = System.DateTime.Now.Year.ToString() + "0" + System.DateTime.Now.Month.ToString();
			}
			if (System.DateTime.Now.Day > 9) {
				yearMonth = yearMonth + System.DateTime.Now.Day.ToString();
			} else {
				yearMonth = yearMonth + "0" + System.DateTime.Now.Day.ToString();
			}
			dw_listBank.AcceptText();
			// Nothing to save means no row marked 'I', none marked 'U' and an empty delete buffer.
			if(dw_listBank.FindRow("row_status = 'I'", 1, dw_listBank.RowCount) < 1 &&
				dw_listBank.FindRow("row_status = 'U'", 1, dw_listBank.RowCount) < 1 &&
				dw_listBank.DeletedCount < 1 ) {
				MessageBox.Show("저장할 내용이 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// The DataWindow expression catches names that are empty after trimming as well as
			// null ones.
			if (dw_listBank.FindRow("trim(bankName) = '' or isnull(bankName)", 1, dw_listBank.RowCount) > 0) {
				MessageBox.Show("이름이 입력되지 않은 통장이 있습니다.\r\n\r\n확인후 저장하십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if(this.oleDbConnection1.State == ConnectionState.Closed) {
				this.oleDbConnection1.Open();
			}
			ls_cardMemo = "";
			li_rowCount = 0;

			// The outer loop visits every row, and the inner loop compares each row only with the
			// rows after it. That covers every pair of rows once.
			if (dw_listBank.RowCount > 0) {
				for(li_row = 1; li_row < dw_listBank.RowCount + 1; li_row ++) {
					ls_temp = dw_listBank.GetItemString(li_row, "bankName");
					if (dw_listBank.GetItemString(li_row, "bankname").IndexOf("'") > 0) {
						MessageBox.Show("통장 이름에 ' 를 포함하지 말아주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					// 통장명
					if (dw_listBank.GetItemString(li_row, "bankname").Trim() == "현금") {
						MessageBox.Show("통장명이 '현금' 이라고 입력된 통장이 있습니다.\r\n\r\n통장 이름을 상세히 입력해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					if (dw_listBank.GetItemString(li_row, "bankname").Trim() == "통장") {
						MessageBox.Show("통장명이 '통장' 이라고 입력된 통장이 있습니다.\r\n\r\n통장 이름을 상세히 입력해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					if (dw_listBank.GetItemString(li_row, "bankname").Trim() == "기본통장") {
						MessageBox.Show("통장명이 '기본통장' 이라고 입력된 통장이 있습니다.\r\n\r\n통장 이름을 상세히 입력해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					for(li_testRow = li_row + 1; li_testRow < dw_listBank.RowCount + 1; li_testRow ++) {
						// Names are compared exactly, without trimming, so two names that differ
						// only by spaces do not count as duplicates.
						if (ls_temp == dw_listBank.GetItemString(li_testRow, "bankName")) {
							MessageBox.Show("통장 이름이 중복되는 자료가 있습니다.\r\n\r\n통장 이름을 편집하시고 저장하십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							oleDbConnection1.Close();
							return;
						}
					}
					// Marking a bank as closed or matured ('N') is refused by the same card and
					// fixed-output checks that block deleting it.
					if (dw_listBank.GetItemString(li_row, "bankStatus") == "N") {
						// 신용카드 연동에 설정된 통장을 해지/만료 체크시 에러
						SqlText = " select ";
						SqlText = SqlText + "		cardID, cardMemo ";
						SqlText = SqlText + "	from ";
						SqlText = SqlText + "		cardTable ";
						SqlText = SqlText + "	where ";
						SqlText = SqlText + "		bankid = " + dw_listBank.GetItemDouble(li_row, "bankid").ToString();
						SqlText = SqlText + "		and cardVisible > 0 ";
						oleDbCommand1 = new OleDbCommand(SqlText, oleDbConnection1);
						OleDbDataReader reader = oleDbCommand1.ExecuteReader();

						ls_cardMemo = "";
						li_rowCount = 0;
						while(reader.Read()) {
							if (li_rowCount > 0) {
								ls_cardMemo = ls_cardMemo + ", ";
							}
							li_rowCount = li_rowCount + 1;
							ls_cardMemo = ls_cardMemo + reader.GetString(1);
						}
						reader.Close();
						oleDbCommand1.Dispose();

						if (li_rowCount > 0) {
							MessageBox.Show("해당 은행은 '" + ls_cardMemo + "' 카드에서\r\n현재 결제 은행으로 지정되어 있어서 만기/해지 통장으로 설정할할 수 없습니다.\r\n\r\n"
								+ "카드 설정 사항과 은행을 확인후 삭제하십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							oleDbConnection1.Close();
							return;
						}

						// 고정 지출 설정되는 통장을 해지/만료 체크시 에러
						SqlText = " select ";
						SqlText = SqlText + "		fixedID, noteMemo ";
						SqlText = SqlText + "	from ";
						SqlText = SqlText + "		fixedOutput ";
						SqlText = SqlText + "	where ";
						SqlText = SqlText + "		bankid = " + dw_listBank.GetItemDouble(li_row, "bankid").ToString();
						SqlText = SqlText + "		or t_bankid = " + dw_listBank.GetItemDouble(li_row, "bankid").ToString();

						oleDbCommand1 = new OleDbCommand(SqlText, oleDbConnection1);
						reader = oleDbCommand1.ExecuteReader();

						ls_cardMemo = "";
						li_rowCount = 0;
						while(reader.Read()) {
							if (li_rowCount > 0) {
								ls_cardMemo = ls_cardMemo + ", ";
							}
							li_rowCount = li_rowCount + 1;
							ls_cardMemo = ls_cardMemo + reader.GetString(1);
						}
						reader.Close();
						oleDbCommand1.Dispose();

						if (li_rowCount > 0) {
							MessageBox.Show("해당 은행은 [고정 지출 관리] 의 '" + ls_cardMemo + "' 에서\r\n출금 또는 입금 은행으로 지정되어 있어서 만기/해지 통장으로 설정할 수 없습니다.\r\n\r\n"
								+ "[고정 지출 관리] 에서 은행을 확인후 삭제하십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							oleDbConnection1.Close();
							return;
						}
					}
				}
			}

			// 통장 저장
			if (dw_listBank.RowCount > 1) {
				// For each row, looks for a hidden (bankVisible = 0) bank with the same name. This
				// pass runs only when the grid has more than one row.
				for(li_row = 1; li_row < dw_listBank.RowCount + 1; li_row ++) {
					SqlText = " select ";
					SqlText = SqlText + "		bankid ";
					SqlText = SqlText + " from ";
					SqlText = SqlText + "		bankTable ";
					SqlText = SqlText + "	where ";
					SqlText = SqlText + "		bankName = @bankName ";
					SqlText = SqlText + "		and bankVisible = 0 ";
					oleDbCommand1 = new OleDbCommand(SqlText, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@bankName", dw_listBank.GetItemString(li_row, "bankName"));
					try {
						// ExecuteScalar returns null when no hidden bank matches; the resulting
						// exception is caught and treated as 0, meaning no match.
						li_testRow = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
					} catch (Exception e) {
						string asdf = e.Message;
						li_testRow = 0;
					}
					oleDbCommand1.Dispose();
					if (li_testRow > 0) {
						// Only new or edited rows prompt. Answering No stops the whole save before
						// anything is written.
						if (dw_listBank.GetItemString(li_row, "row_status") == "I" ||
							dw_listBank.GetItemString(li_row, "row_status") == "U") {
							if(MessageBox.Show("예전에 삭제하셨던 통장중에 [" + dw_listBank.GetItemString(li_row, "bankname") + "] 이름의 통장이 있습니다.\r\n\r\n"
								+ "통장을 삭제하셔도 거래 내역은 계속 남아있습니다.\r\n\r\n"
								+ "같은 이름으로 다시 등록하시면 검색이나 조회시\r\n같은 이름의 통장으로 나오기때문에 다른 이름으로 저장하시는 것을 권장합니다.\r\n\r\n"
								+ "예전에 삭제했던 통장과 표면적으로 이름만 같을뿐 내부적으로는 다른 통장으로 인식합니다.\r\n\r\n"
								+ "같은 이름으로 추가하셔도 통장 관리에는 문제가 없으며 이름만 같은 다른 통장으로 설정됩니다.\r\n\r\n"
								+ "같은 이름으로 통장을 추가하시겠습니까 ?", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.No) {
								MessageBox.Show("통장 이름을 정정후 다시 저장 버튼을 클릭해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								oleDbConnection1.Close();
								return;
							}
						}
					}
				}
			}

			// 삭제
			for(li_row = 1; li_row < dw_listBank.DeletedCount + 1; li_row ++) {
				SqlText = " delete ";
				SqlText = SqlText + "		from bankTable ";
				SqlText = SqlText + "	where ";
				SqlText = SqlText + "		bankID = " + dw_listBank.GetItemDouble(li_row, "bankID", Sybase.DataWindow.DataBuffer.Delete, true).ToString();
				oleDbCommand1 = new OleDbCommand(SqlText, oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();

				// 동기화추가 2004/10/15 ------------------
				SqlText = " insert into deletedNoteID ";
				SqlText = SqlText + "		(noteID, chk) ";
				SqlText = SqlText + "	values ";
				SqlText = SqlText + "		(" + dw_listBank.GetItemDouble(li_row, "bankID", Sybase.DataWindow.DataBuffer.Delete, true).ToString() + ", 'bankTable') ";
				oleDbCommand1 = new OleDbCommand(SqlText, oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
				// 동기화추가 끝 2004/10/15 --------------
			}

			// 최초 통장 잔액은 대상에서 제외
			for(li_row = 1; li_row < dw_listBank.RowCount + 1; li_row ++) {
				// 신규
				if (dw_listBank.GetItemString(li_row, "row_status") == "I") {
					// A new bank gets a bankOrder one above the current maximum, so it sorts last.
					// If the scalar cannot be converted, as with a null maximum, the order falls
					// back to 1.
					SqlText = " select ";
					SqlText = SqlText + "		max (bankOrder) ";
					SqlText = SqlText + " from ";
					SqlText = SqlText + "		bankTable ";
					oleDbCommand1 = new OleDbCommand(SqlText, oleDbConnection1);
					try {
						li_maxOrder = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString()) + 1;
					} catch (Exception e) {
						string asdf = e.Message;
						li_maxOrder = 1;
					}
					oleDbCommand1.Dispose();
					SqlText = " insert ";
					SqlText = SqlText + "	into bankTable ";
					SqlText = SqlText + "		(bankName, bankAccountNumber, bankMoney, bankMemo, accountType, bankOrder, bankdate) ";
					SqlText = SqlText + "	values ";
					// OleDb binds these parameters by position, so the Parameters.Add calls below
					// must follow the column order of the VALUES list.
					SqlText = SqlText + "		(@bankName, @bankAccountNumber, @bankMoney, @bankMemo, @accountType, @bankOrder, @bankdate) ";

					oleDbCommand1 = new OleDbCommand(SqlText, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@bankName", dw_listBank.GetItemString(li_row, "bankName"));
					oleDbCommand1.Parameters.Add("@bankAccountNumber", dw_listBank.GetItemString(li_row, "bankAccountNumber"));
					oleDbCommand1.Parameters.Add("@bankMoney", dw_listBank.GetItemDouble(li_row, "bankMoney"));
					// A blank memo is stored as a single space rather than an empty string;
					// bankdate gets the same treatment below.
					if (dw_listBank.GetItemString(li_row, "bankMemo").Trim() == "") {
						oleDbCommand1.Parameters.Add("@bankMemo", " ");
					} else {
						oleDbCommand1.Parameters.Add("@bankMemo", dw_listBank.GetItemString(li_row, "bankMemo"));
					}
					oleDbCommand1.Parameters.Add("@accountType", dw_listBank.GetItemDouble(li_row, "accountType"));
					oleDbCommand1.Parameters.Add("@bankOrder", li_maxOrder);
					if (dw_listBank.GetItemString(li_row, "bankdate").Trim() == "") {
						oleDbCommand1.Parameters.Add("@bankdate", " ");
					} else {
						oleDbCommand1.Parameters.Add("@bankdate", dw_listBank.GetItemString(li_row, "bankdate"));
					}
				} else if (dw_listBank.GetItemString(li_row, "row_status") == "U") {
					// 수정
					// 통장 잔액이 이상하면 잔액 수정
					if (dw_listBank.GetItemDouble(li_row, "bankmoney") != dw_listBank.GetItemDouble(li_row, "o_bankmoney")) {
						// Reached when the edited balance differs from the loaded one. A
						// 5-character year plus month means a one-digit month, so a '0' is
						// inserted before it, and then the padded day is appended.
						yearMonth = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString();
						if(yearMonth.Length == 5) {
							yearMonth = System.DateTime.Now.Year.ToString() + "0" + System.DateTime.Now.Month.ToString();
						}
						if (System.DateTime.Now.Day < 10) {
							yearMonth = yearMonth + "0" + System.DateTime.Now.Day.ToString();
						} else {
							yearMonth = yearMonth + System.DateTime.Now.Day.ToString();
						}
						DateTime dt = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);
						ls_day = dt.DayOfWeek.ToString(); // day of week
						// getWeek turns the weekday name into 0 for Sunday through 6 for Saturday,
						// and the number is stored in bankWeek.
						li_testRow = getWeek(ls_day);
						ll_treeID = 0;
						SqlText = " select ";
						SqlText = SqlText + "		treeID ";
						SqlText = SqlText + "	from ";
						SqlText = SqlText + "		treeTable ";
						SqlText = SqlText + "	where ";
						SqlText = SqlText + "		treeName = '자산 설정'";
						// The correcting entry is filed under the treeID of the treeTable row that
						// has this fixed name.
						oleDbCommand1 = new OleDbCommand(SqlText, oleDbConnection1);
						ll_treeID = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
						oleDbCommand1.Dispose();

						SqlText = " insert ";
						SqlText = SqlText + "	into bankDetail ";
						SqlText = SqlText + "		(bankID, bankDate, bankDateDay, bankWeek, bankMoney, bankMemo, bankType, treeid) ";
						SqlText = SqlText + "	values ";
						SqlText = SqlText + "		(@bankID, @bankDate, @bankDateDay, @bankWeek, @bankMoney, @bankMemo, @bankType, @treeid) ";
						oleDbCommand1 = new OleDbCommand(SqlText, oleDbConnection1);
						oleDbCommand1.Parameters.Add("@bankID", dw_listBank.GetItemDouble(li_row, "bankID"));
						oleDbCommand1.Parameters.Add("@bankDate", yearMonth.Substring(0, 6));
						oleDbCommand1.Parameters.Add("@bankDateDay", yearMonth.Substring(6, 2));
						oleDbCommand1.Parameters.Add("@bankWeek", li_testRow);
						// The amount is the difference, stored with bankType 1, which
						// getRemainedMoney adds. Example: a loaded 10000 and an entered 12000 give
						// +2000, while an entered 8000 gives -2000 and lowers the computed
						// balance.
						oleDbCommand1.Parameters.Add("@bankMoney", (dw_listBank.GetItemDouble(li_row, "bankMoney") - dw_listBank.GetItemDouble(li_row, "o_bankMoney")));
						oleDbCommand1.Parameters.Add("@bankMemo", "[통장 잔액 맞춤]");
						li_testRow = 1;
						oleDbCommand1.Parameters.Add("@bankType", li_testRow);
						oleDbCommand1.Parameters.Add("@treeid", ll_treeID);
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
					}
					// 수정 계속
					SqlText = " update ";
					// Every editable field is written back and n_share is set to 'U'. The Add
					// calls follow the SET list and then bankID, which matches the positional
					// binding.
					SqlText = SqlText + "		bankTable ";
					SqlText = SqlText + "	set ";
					SqlText = SqlText + "		n_share = 'U', ";
					SqlText = SqlText + "		bankName = @bankName, ";
					SqlText = SqlText + "		bankAccountNumber = @bankAccountNumber, ";
					SqlText = SqlText + "		bankMoney = @bankMoney, ";
					SqlText = SqlText + "		bankMemo = @bankMemo, ";
					SqlText = SqlText + "		bankOrder = @bankOrder, ";
					SqlText = SqlText + "		accountType = @accountType, ";
					SqlText = SqlText + "		bankdate = @bankdate, ";
					SqlText = SqlText + "		bankStatus = @bankStatus ";
					SqlText = SqlText + "	where ";
					SqlText = SqlText + "		bankID = @bankID ";
					oleDbCommand1 = new OleDbCommand(SqlText, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@bankName", dw_listBank.GetItemString(li_row, "bankName"));
					oleDbCommand1.Parameters.Add("@bankAccountNumber", dw_listBank.GetItemString(li_row, "bankAccountNumber"));
					oleDbCommand1.Parameters.Add("@bankMoney", dw_listBank.GetItemDouble(li_row, "bankMoney"));
					if (dw_listBank.GetItemString(li_row, "bankMemo").Trim() == "") {
						oleDbCommand1.Parameters.Add("@bankMemo", " ");
					} else {
						oleDbCommand1.Parameters.Add("@bankMemo", dw_listBank.GetItemString(li_row, "bankMemo"));
					}
					oleDbCommand1.Parameters.Add("@bankOrder", dw_listBank.GetItemDouble(li_row, "bankOrder"));
					oleDbCommand1.Parameters.Add("@accountType", dw_listBank.GetItemDouble(li_row, "accountType"));
					if (dw_listBank.GetItemString(li_row, "bankdate").Trim() == "") {
						oleDbCommand1.Parameters.Add("@bankdate", " ");
					} else {
						oleDbCommand1.Parameters.Add("@bankdate", dw_listBank.GetItemString(li_row, "bankdate"));
					}
					oleDbCommand1.Parameters.Add("@bankStatus", dw_listBank.GetItemString(li_row, "bankStatus"));
					oleDbCommand1.Parameters.Add("@bankID", dw_listBank.GetItemDouble(li_row, "bankID"));
				}
				// 신규 또는 수정
				if (dw_listBank.GetItemString(li_row, "row_status") != "N") {
					// The insert or update prepared above runs here. A failed insert shows the
					// error, sets lb_insertFailed and skips the opening balance for that row; a
					// failed update only shows the error.
					try {
						oleDbCommand1.ExecuteNonQuery();
					} catch (Exception e) {
						MessageBox.Show(e.Message);
						if (dw_listBank.GetItemString(li_row, "row_status") == "I") {
							oleDbCommand1.Dispose();
							lb_insertFailed = true;
							continue;
						}
					}
					oleDbCommand1.Dispose();
				}

				// 잔액 적용
				if (dw_listBank.GetItemString(li_row, "row_status") == "I") {
					// 최초 잔액을 bankDetail 테이블에 insert
					SqlText = " select ";
					// The new bank's id is taken as the largest bankID in bankTable, read right
					// after its insert.
					SqlText = SqlText + "		max(bankID) ";
					SqlText = SqlText + "	from ";
					SqlText = SqlText + "		bankTable";
					oleDbCommand1 = new OleDbCommand(SqlText, oleDbConnection1);
					ll_newBankId = Convert.ToInt64(oleDbCommand1.ExecuteScalar().ToString());
					oleDbCommand1.Dispose();

					SqlText = " insert ";
					SqlText = SqlText + "	into bankDetail ";
					SqlText = SqlText + "		(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, treeID) ";
					SqlText = SqlText + "	values ";
					SqlText = SqlText + "		(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @treeID) ";
					// The opening balance is recorded as a deposit (type 1) dated today, so
					// getRemainedMoney starts this bank from the entered amount. The memo falls
					// back to a fixed text when bankMemo is blank.
					oleDbCommand1 = new OleDbCommand(SqlText, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@bankID", ll_newBankId);
					oleDbCommand1.Parameters.Add("@bankDate", yearMonth.Substring(0, 6));
					oleDbCommand1.Parameters.Add("@bankWeek", getWeek(System.DateTime.Now.DayOfWeek.ToString()).ToString());
					oleDbCommand1.Parameters.Add("@bankMoney", dw_listBank.GetItemDouble(li_row, "bankMoney"));
					oleDbCommand1.Parameters.Add("@bankType", 1); // 예금
					if (dw_listBank.GetItemString(li_row, "bankMemo").Trim() == "") {
						oleDbCommand1.Parameters.Add("@bankMemo", "통장 최초 잔액");
					} else {
						oleDbCommand1.Parameters.Add("@bankMemo", dw_listBank.GetItemString(li_row, "bankMemo"));
					}
					oleDbCommand1.Parameters.Add("@bankDateDay", yearMonth.Substring(6, 2));
					// ll_newBankId is reused to pass the value 0 for treeID.
					ll_newBankId = 0L;
					oleDbCommand1.Parameters.Add("@treeID", ll_newBankId);
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();
				}
			}
			oleDbConnection1.Close();
			// The reload recomputes balances from bankDetail, including the entries written above.
			// Setting row_status to 'N' on every row afterwards keeps the next save from writing
			// them again.
			this.readBank();
			for(li_row = 1; li_row < dw_listBank.RowCount + 1; li_row ++) {
				dw_listBank.SetItemString(li_row, "row_status", "N");
			}
			// The completion message appears only when no insert failed; ib_save is set either
			// way.
			if (!lb_insertFailed) {
				MessageBox.Show("저장이 완료되었습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			ib_save = true;
		}
		/// <summary>
		/// Maps an English DayOfWeek name to 0 for Sunday through 6 for Saturday, and any other
		/// text to -1. DayOfWeek.ToString returns these English names regardless of culture.
		/// </summary>
		private int getWeek(string as_str) {
			switch(as_str) {
				case "Sunday" :
					return 0;
				case "Monday" :
					return 1;
				case "Tuesday" :
					return 2;
				case "Wednesday" :
					return 3;
				case "Thursday" :
					return 4;
				case "Friday" :
					return 5;
				case "Saturday" :
					return 6;
				default :
					return -1;
			}
		}

		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			// Opens the print dialog for the grid as it is displayed.
			dw_listBank.PrintDialog();
		}

		/// <summary>
		/// Opens the deposit and withdrawal form for the current bank, but only once the bank is
		/// stored. A stored bank has a bankid that is neither null nor zero, which unsaved new rows
		/// do not.
		/// </summary>
		private void labelBankDetail_Click(object sender, System.EventArgs e)
		{
			if (dw_listBank.CurrentRow < 1) {
				MessageBox.Show("입출금 내역을 관리할 통장을 선택 또는 등록해주십시오.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (dw_listBank.IsItemNull(dw_listBank.CurrentRow, "bankid")) {
				MessageBox.Show("통장 등록후 [저장] 버튼을 먼저 누르시고나서 [입출금 관리]를 클릭해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (dw_listBank.GetItemDouble(dw_listBank.CurrentRow, "bankid") == 0.0) {
				MessageBox.Show("통장 등록후 [저장] 버튼을 먼저 누르시고나서 [입출금 관리]를 클릭해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			mideNix.FormAPBankDetail frm_bankDetail = new mideNix.FormAPBankDetail(Convert.ToInt32(dw_listBank.GetItemDouble(dw_listBank.CurrentRow, "bankid")), 
				Convert.ToInt32(dw_listBank.GetItemDouble(dw_listBank.CurrentRow, "accountType")), dw_listBank.GetItemString(dw_listBank.CurrentRow, "bankName"));
			// When the detail form raises saveAndLoad, readBankAndStatus reloads this list so the
			// balances reflect its changes. The form is shown modeless.
			frm_bankDetail.saveAndLoad += new EventHandler(this.readBankAndStatus);
			frm_bankDetail.Show();
		}
		/// <summary>
		/// Handler for the detail form: it records that data changed and reloads the grid.
		/// </summary>
		public void readBankAndStatus(object sender, System.EventArgs e) {
			ib_save = true;
			readBank();
		}
		/// <summary>
		/// Writes only bankOrder for rows marked 'U' and then reloads. The move handlers call it
		/// only after checking that no inserts or edits are pending, because the reload would
		/// discard them.
		/// </summary>
		private void saveBankListOrder() {
			// 통장 리스트 순서만 저장
			dw_listBank.AcceptText();
			if(oleDbConnection1.State == ConnectionState.Closed) {
				oleDbConnection1.Open();
			}

			// 수정
			for(int li_row = 1; li_row < dw_listBank.RowCount + 1; li_row ++) {
				// 'I' rows build no statement here; the move handlers refuse to run while any such
				// row exists.
				if (dw_listBank.GetItemString(li_row, "row_status") == "I") {
				} else if (dw_listBank.GetItemString(li_row, "row_status") == "U") {
					string SqlText;
					SqlText = " update ";
					SqlText = SqlText + "		bankTable ";
					SqlText = SqlText + "	set ";
					SqlText = SqlText + "		n_share = 'U', ";
					SqlText = SqlText + "		bankOrder = @bankOrder ";
					SqlText = SqlText + "	where ";
					SqlText = SqlText + "		bankID = @bankID ";
					
					oleDbCommand1 = new OleDbCommand(SqlText, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@bankOrder", dw_listBank.GetItemDouble(li_row, "bankOrder"));
					oleDbCommand1.Parameters.Add("@bankID", dw_listBank.GetItemDouble(li_row, "bankID"));
				}
				// 신규 또는 수정
				if (dw_listBank.GetItemString(li_row, "row_status") != "N") {
					try {
						oleDbCommand1.ExecuteNonQuery();
					} catch (Exception e) {
						MessageBox.Show(e.Message);
					}
					oleDbCommand1.Dispose();
				}
			}
			oleDbConnection1.Close();
			this.readBank();
		}

		/// <summary>
		/// Moves the current row to the end by rotating bankOrder values: each row below it takes
		/// the order of the row above, and the current row takes the last row's order. Example:
		/// rows 2 to 4 with orders 20, 30, 40 and current row 2 become 40, 20, 30, so the old row 2
		/// sorts last.
		/// </summary>
		private void menuItemBankMoveBottom_Click(object sender, System.EventArgs e)
		{
			if (this.dw_listBank.RowCount < 1) return;
			// 최하위로 이동
			int li_Row = dw_listBank.CurrentRow;
			if (li_Row < 1) {
				MessageBox.Show("이동하실 통장을 마우스 왼쪽 버튼으로 먼저 선택후\r\n\r\n마우스 오른쪽 버튼을 클릭하세요.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			if (li_Row == dw_listBank.RowCount) return;
			if (dw_listBank.RowCount == 1) return;
			dw_listBank.AcceptText();
			// Pending inserts or edits must be saved first, because saveBankListOrder writes only
			// bankOrder and then reloads the grid.
			if (dw_listBank.FindRow("row_status = 'I' or row_status = 'U'", 1, dw_listBank.RowCount) > 0) {
				MessageBox.Show("통장 정보를 우선 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			int li_bottomRow = this.dw_listBank.RowCount;
			double ld_orderNo = dw_listBank.GetItemDouble(li_bottomRow, "bankOrder");
			// Running from the bottom upward means each row copies a value that has not been
			// overwritten yet.
			for(int li_loop = li_bottomRow; li_loop > li_Row; li_loop --) {
				dw_listBank.SetItemDouble(li_loop, "bankOrder", dw_listBank.GetItemDouble(li_loop - 1, "bankOrder"));
				dw_listBank.SetItemString(li_loop, "row_status", "U");
			}
			dw_listBank.SetItemDouble(li_Row, "bankOrder", ld_orderNo);
			dw_listBank.SetItemString(li_Row, "row_status", "U");
			// The old highlight is cleared because the reload selects row 1.
			if (dw_listBank.CurrentRow > 0) dw_listBank.SelectRow(dw_listBank.CurrentRow, false);
			saveBankListOrder();
			ib_save = true;
		}

		/// <summary>
		/// Swaps bankOrder with the row below and saves both rows; the last row cannot move down.
		/// </summary>
		private void menuItemBankMoveDown_Click(object sender, System.EventArgs e)
		{
			if (this.dw_listBank.RowCount < 1) return;
			// 아래로 이동
			int li_Row = dw_listBank.CurrentRow;
			if (li_Row < 1) {
				MessageBox.Show("이동하실 통장을 마우스 왼쪽 버튼으로 먼저 선택후\r\n\r\n마우스 오른쪽 버튼을 클릭하세요.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			if (li_Row == dw_listBank.RowCount) return;
			if (dw_listBank.RowCount == 1) return;
			dw_listBank.AcceptText();
			if (dw_listBank.FindRow("row_status = 'I' or row_status = 'U'", 1, dw_listBank.RowCount) > 0) {
				MessageBox.Show("통장 정보를 우선 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			int li_downRow = li_Row + 1;
			double ld_orderNo = dw_listBank.GetItemDouble(li_Row, "bankOrder");
			dw_listBank.SetItemDouble(li_Row, "bankOrder", dw_listBank.GetItemDouble(li_downRow, "bankOrder"));
			dw_listBank.SetItemDouble(li_downRow, "bankOrder", ld_orderNo);
			dw_listBank.SetItemString(li_Row, "row_status", "U");
			dw_listBank.SetItemString(li_downRow, "row_status", "U");
			if (dw_listBank.CurrentRow > 0) dw_listBank.SelectRow(dw_listBank.CurrentRow, false);
			saveBankListOrder();
			ib_save = true;
		}

		/// <summary>
		/// Swaps bankOrder with the row above and saves both rows; row 1 cannot move up.
		/// </summary>
		private void menuItemBankMoveUp_Click(object sender, System.EventArgs e)
		{
			if (dw_listBank.RowCount < 1) return;
			// 위로 이동
			int li_Row = dw_listBank.CurrentRow;
			if (li_Row < 1) {
				MessageBox.Show("이동하실 통장을 마우스 왼쪽 버튼으로 먼저 선택후\r\n\r\n마우스 오른쪽 버튼을 클릭하세요.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			if (li_Row == 1) return;
			if (dw_listBank.RowCount == 1) return;
			dw_listBank.AcceptText();
			if (dw_listBank.FindRow("row_status = 'I' or row_status = 'U'", 1, dw_listBank.RowCount) > 0) {
				MessageBox.Show("통장 정보를 우선 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			int li_upRow = li_Row - 1;
			double ld_orderNo = dw_listBank.GetItemDouble(li_Row, "bankOrder");
			dw_listBank.SetItemDouble(li_Row, "bankOrder", dw_listBank.GetItemDouble(li_upRow, "bankOrder"));
			dw_listBank.SetItemDouble(li_upRow, "bankOrder", ld_orderNo);
			dw_listBank.SetItemString(li_Row, "row_status", "U");
			dw_listBank.SetItemString(li_upRow, "row_status", "U");
			if (dw_listBank.CurrentRow > 0) dw_listBank.SelectRow(dw_listBank.CurrentRow, false);
			saveBankListOrder();
			ib_save = true;
		}

		/// <summary>
		/// Moves the current row to the top by shifting orders: rows 1 to current-1 each take the
		/// order of the next row, and the current row takes row 1's old order. Example: orders 10,
		/// 20, 30 with current row 3 become 20, 30, 10, so the old row 3 sorts first.
		/// </summary>
		private void menuItemBankMoveTop_Click(object sender, System.EventArgs e)
		{
			if (this.dw_listBank.RowCount < 1) return;
			// 최상위로
			int li_Row = dw_listBank.CurrentRow;
			if (li_Row < 1) {
				MessageBox.Show("이동하실 통장을 마우스 왼쪽 버튼으로 먼저 선택후\r\n\r\n마우스 오른쪽 버튼을 클릭하세요.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			if (li_Row == 1) return;
			if (dw_listBank.RowCount == 1) return;
			dw_listBank.AcceptText();
			if (dw_listBank.FindRow("row_status = 'I' or row_status = 'U'", 1, dw_listBank.RowCount) > 0) {
				MessageBox.Show("통장 정보를 우선 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			int li_topRow = 1;
			double ld_orderNo = dw_listBank.GetItemDouble(li_topRow, "bankOrder");
			// Ascending order reads each next row before that row is overwritten.
			for(int li_loop = 1; li_loop < li_Row; li_loop ++) {
				dw_listBank.SetItemDouble(li_loop, "bankOrder", dw_listBank.GetItemDouble(li_loop + 1, "bankOrder"));
				dw_listBank.SetItemString(li_loop, "row_status", "U");
			}
			dw_listBank.SetItemDouble(li_Row, "bankOrder", ld_orderNo);
			dw_listBank.SetItemString(li_Row, "row_status", "U");
			if (dw_listBank.CurrentRow > 0) dw_listBank.SelectRow(dw_listBank.CurrentRow, false);
			saveBankListOrder();
			ib_save = true;
		}

		/// <summary>
		/// Marks a row the user edited as 'U', unless it is a new 'I' row, so that the save updates
		/// it.
		/// </summary>
		private void dw_listBank_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			// 통장 리스트 변경
			if(ib_retrieve) return;

			dw_listBank.AcceptText();
			// accountType 2 is the type listed at combo index 3. For it the help dialog is shown
			// modally when its getRead returns true.
			if(dw_listBank.GetItemDouble(dw_listBank.CurrentRow, "accounttype") == 2) {
				// 대출계좌는 주의입니다.
				mideNix.FormShowHelpMemoMini help = new mideNix.FormShowHelpMemoMini(22);
				if(help.getRead()) {
					help.ShowDialog();
				}
			}
			
			if (dw_listBank.GetItemString(dw_listBank.CurrentRow, "row_status") == "I") return;
			dw_listBank.SetItemString(dw_listBank.CurrentRow, "row_status", "U");
		}

		/// <summary>
		/// Keeps the highlight on the current row by clearing the old row and selecting the new
		/// one. It is ignored while readBank fills the grid.
		/// </summary>
		private void dw_listBank_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			// 커서 row 이동
			if(ib_retrieve) return;
			if (dw_listBank.RowCount > 0) {
				if (e.CurrentRowNumber > 0) {
					// 저장되기전의 커서위치의 백그라운드 컬러를 원상으로 복귀함.
					if (e.CurrentRowNumber < dw_listBank.RowCount + 1) {
						// Only row numbers from 1 to RowCount are deselected.
						dw_listBank.SelectRow(e.CurrentRowNumber, false);
					}
				}
			}
			if (e.NewRowNumber > 0) {
				dw_listBank.SelectRow(e.NewRowNumber, true);
			}
		}

		private void pictureBoxBg_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Records where the button was pressed, relative to the control that received it.
			ipt_mousePoint = new Point(e.X, e.Y);
		}

		private void pictureBoxBg_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// While the left button is held, the form's top-left corner is placed at the screen
			// cursor minus that offset, so the window follows the cursor. Example: a press at (50,
			// 10) with the cursor at screen (400, 300) puts the form at (350, 290).
			if (e.Button == MouseButtons.Left) {
				int x_pos;
				int y_pos;
				Point movePoint = Control.MousePosition;
				x_pos = movePoint.X - ipt_mousePoint.X;
				y_pos = Control.MousePosition.Y - ipt_mousePoint.Y;
				this.SetDesktopLocation(x_pos, y_pos);
			}
		}
	}
}
