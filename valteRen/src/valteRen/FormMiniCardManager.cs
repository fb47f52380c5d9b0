/*
 * Runs a borderless card-management window that lists cards from the lanrerelData.mdb Access
 * database in a DataWindow grid and writes the user's edits back with hand-built OLE DB
 * statements. The type combo switches between an ordinary-card view (cardType below 9, layout
 * dw_ap_cardlist) and a recharge-card view (cardType 9, layout dw_ap_recharge), and the two radio
 * buttons filter on cardStatus 'Y' or 'N'; each change reloads through readCard. Rows carry a
 * row_status column: new rows are 'I', edited rows become 'U', and the save, delete and reorder
 * paths branch on it, with both full saves resetting it to 'N'. One connection field and one
 * command field serve the main database, opened and closed around each operation, while a second
 * connection to lanrerelCardInformation.mdb supplies per-company payment-day schedules. ib_save,
 * read through checkSave, records that something was written.
 */
namespace valteRen
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Data.OleDb;
	using Microsoft.Win32;
	
	using Sybase.DataWindow;
	using System.Collections.Generic;
	using System.Text;

	/// <summary>
	/// Summary description for FormMiniCardManager.
	/// </summary>
	public class FormMiniCardManager : System.Windows.Forms.Form
	{
		
		/// <summary>
		/// Background image covering the whole 800x390 client area; its mouse handlers, also
		/// attached to label1 and label3, let the borderless form be dragged.
		/// </summary>
		private System.Windows.Forms.PictureBox pictureBoxBg;
		private System.Windows.Forms.Label labelClose;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelPrint;
		//마우스 이벤트 시 이동시킬 기준점(여기서는 Form의 위치의 기준점으로 한다.)
		private System.Drawing.Point ipt_mousePoint;
		 //bool save Check
		private bool ib_save;
		 //bool 체크 조회 상태 확인
		private bool ib_retrieve = false;
		
		/// <summary>
		/// Connection to lanrerelData.mdb used by nearly every query here; methods open it when
		/// closed and close it when done, so it is normally closed between user actions.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		/// <summary>
		/// Single command field reused by every statement: each method replaces it with a new
		/// OleDbCommand, runs it and disposes it, so it must not be relied on to hold a command
		/// across calls.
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
		/// Grid showing the card rows; its DataWindow object is swapped by the type combo, and its
		/// columns, including row_status, are read and written by name throughout the form.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_listCard;
		/// <summary>
		/// Index 0 selects the ordinary-card view and index 1 the recharge-card view; most handlers
		/// branch on SelectedIndex, and many treat any value other than 0 as the recharge view.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxCardType;
	private System.Windows.Forms.Label labelCardDetail;
	/// <summary>
	/// Together with radioButtonCardY, decides whether readCard loads cardStatus 'N' or 'Y' rows;
	/// radioButtonCardY starts checked.
	/// </summary>
	private System.Windows.Forms.RadioButton radioButtonCardN;
	private System.Windows.Forms.RadioButton radioButtonCardY;
	private System.Windows.Forms.Label labelPayManager;
	private System.Windows.Forms.Label labelRechargeManager;
	private System.Windows.Forms.Label labelCardDelete;
	private System.Windows.Forms.Label labelCardSave;
	private System.Windows.Forms.Label labelCardAdd;
		private System.Windows.Forms.Label labelCardTitle;
		/// <summary>
		/// Connection to lanrerelCardInformation.mdb, read only by makePayDay and the pay-day
		/// branch of dw_listCard_ItemChanged to fetch cardPayInformation rows.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		// 필수 디자이너 변수입니다.
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds both connection strings from the application's startup folder, so the two .mdb
		/// files and yuritdw.pbl must sit beside the executable. InitializeComponent has to run
		/// first because it creates the connections and grid configured here. The grid starts on
		/// dw_ap_banklist; the Load handler's combo selection swaps in a card layout before any
		/// cards are shown.
		/// </summary>
		public FormMiniCardManager()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			string as_install = Application.StartupPath;

			// Jet 4.0 connection to lanrerelData.mdb; the quoted Data Source lets the startup path
			// contain spaces.
			oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + as_install + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";

			oleDbConnection2.ConnectionString="Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + as_install + "\\lanrerelCardInformation.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER; Jet OLEDB:Global Bulk Transactions=1";
			dw_listCard.LibraryList = as_install + "\\yuritdw.pbl";
			dw_listCard.DataWindowObject = "dw_ap_banklist";

			dw_listCard.SetRedrawOn();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components stays null because InitializeComponent never creates a container, so in
			// practice this reaches only base.Dispose.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( FormMiniCardManager ) );
            this.pictureBoxBg = new System.Windows.Forms.PictureBox();
            this.labelClose = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelPrint = new System.Windows.Forms.Label();
            this.dw_listCard = new Sybase.DataWindow.DataWindowControl();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItemBankMoveTop = new System.Windows.Forms.MenuItem();
            this.menuItemBankMoveUp = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemBankMoveDown = new System.Windows.Forms.MenuItem();
            this.menuItemBankMoveBottom = new System.Windows.Forms.MenuItem();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxCardType = new System.Windows.Forms.ComboBox();
            this.labelCardDetail = new System.Windows.Forms.Label();
            this.radioButtonCardN = new System.Windows.Forms.RadioButton();
            this.radioButtonCardY = new System.Windows.Forms.RadioButton();
            this.labelPayManager = new System.Windows.Forms.Label();
            this.labelRechargeManager = new System.Windows.Forms.Label();
            this.labelCardDelete = new System.Windows.Forms.Label();
            this.labelCardSave = new System.Windows.Forms.Label();
            this.labelCardAdd = new System.Windows.Forms.Label();
            this.labelCardTitle = new System.Windows.Forms.Label();
            this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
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
            this.label1.Text = "카드 관리";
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
            // dw_listCard
            // 
            this.dw_listCard.ContextMenu = this.contextMenu1;
            this.dw_listCard.DataWindowObject = "";
            this.dw_listCard.LibraryList = "";
            this.dw_listCard.Location = new System.Drawing.Point(1, 63);
            this.dw_listCard.Name = "dw_listCard";
            this.dw_listCard.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
            this.dw_listCard.Size = new System.Drawing.Size(798, 288);
            this.dw_listCard.TabIndex = 111;
            this.dw_listCard.Text = "dataWindowControl1";
            this.dw_listCard.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_listCard_ItemFocusChanged);
            this.dw_listCard.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_listCard_RowFocusChanging);
            this.dw_listCard.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_listCard_ItemChanged);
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
            this.label3.Text = "[카드 목록] 에서 마우스 오른쪽 버튼을 클릭하여 카드 순서를 조정할 수 있습니다.";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBg_MouseMove);
            this.label3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBg_MouseDown);
            // 
            // comboBoxCardType
            // 
            this.comboBoxCardType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCardType.Items.AddRange(new object[] {
            "일반카드",
            "충전카드"});
            this.comboBoxCardType.Location = new System.Drawing.Point(69, 37);
            this.comboBoxCardType.Name = "comboBoxCardType";
            this.comboBoxCardType.Size = new System.Drawing.Size(74, 20);
            this.comboBoxCardType.TabIndex = 122;
            this.comboBoxCardType.SelectedIndexChanged += new System.EventHandler(this.comboBoxCardType_SelectedIndexChanged);
            // 
            // labelCardDetail
            // 
            this.labelCardDetail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelCardDetail.Image = ((System.Drawing.Image)(resources.GetObject("labelCardDetail.Image")));
            this.labelCardDetail.Location = new System.Drawing.Point(484, 357);
            this.labelCardDetail.Name = "labelCardDetail";
            this.labelCardDetail.Size = new System.Drawing.Size(76, 20);
            this.labelCardDetail.TabIndex = 121;
            this.labelCardDetail.Text = "승인 내역";
            this.labelCardDetail.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelCardDetail.Click += new System.EventHandler(this.labelCardDetail_Click);
            // 
            // radioButtonCardN
            // 
            this.radioButtonCardN.BackColor = System.Drawing.Color.White;
            this.radioButtonCardN.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonCardN.Image")));
            this.radioButtonCardN.Location = new System.Drawing.Point(225, 36);
            this.radioButtonCardN.Name = "radioButtonCardN";
            this.radioButtonCardN.Size = new System.Drawing.Size(48, 23);
            this.radioButtonCardN.TabIndex = 120;
            this.radioButtonCardN.Text = "해지";
            this.radioButtonCardN.CheckedChanged += new System.EventHandler(this.radioButtonCardN_CheckedChanged);
            // 
            // radioButtonCardY
            // 
            this.radioButtonCardY.BackColor = System.Drawing.Color.White;
            this.radioButtonCardY.Checked = true;
            this.radioButtonCardY.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonCardY.Image")));
            this.radioButtonCardY.Location = new System.Drawing.Point(158, 36);
            this.radioButtonCardY.Name = "radioButtonCardY";
            this.radioButtonCardY.Size = new System.Drawing.Size(61, 23);
            this.radioButtonCardY.TabIndex = 119;
            this.radioButtonCardY.TabStop = true;
            this.radioButtonCardY.Text = "사용중";
            this.radioButtonCardY.CheckedChanged += new System.EventHandler(this.radioButtonCardY_CheckedChanged);
            // 
            // labelPayManager
            // 
            this.labelPayManager.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelPayManager.Image = ((System.Drawing.Image)(resources.GetObject("labelPayManager.Image")));
            this.labelPayManager.Location = new System.Drawing.Point(562, 357);
            this.labelPayManager.Name = "labelPayManager";
            this.labelPayManager.Size = new System.Drawing.Size(76, 20);
            this.labelPayManager.TabIndex = 118;
            this.labelPayManager.Text = "결제 관리";
            this.labelPayManager.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelPayManager.Click += new System.EventHandler(this.labelPayManager_Click);
            // 
            // labelRechargeManager
            // 
            this.labelRechargeManager.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelRechargeManager.Image = ((System.Drawing.Image)(resources.GetObject("labelRechargeManager.Image")));
            this.labelRechargeManager.Location = new System.Drawing.Point(640, 357);
            this.labelRechargeManager.Name = "labelRechargeManager";
            this.labelRechargeManager.Size = new System.Drawing.Size(76, 20);
            this.labelRechargeManager.TabIndex = 117;
            this.labelRechargeManager.Text = "충전 관리";
            this.labelRechargeManager.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelRechargeManager.Visible = false;
            this.labelRechargeManager.Click += new System.EventHandler(this.labelRechargeManager_Click);
            // 
            // labelCardDelete
            // 
            this.labelCardDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelCardDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelCardDelete.Image")));
            this.labelCardDelete.Location = new System.Drawing.Point(639, 36);
            this.labelCardDelete.Name = "labelCardDelete";
            this.labelCardDelete.Size = new System.Drawing.Size(76, 20);
            this.labelCardDelete.TabIndex = 116;
            this.labelCardDelete.Text = "카드 삭제";
            this.labelCardDelete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelCardDelete.Click += new System.EventHandler(this.labelCardDelete_Click);
            // 
            // labelCardSave
            // 
            this.labelCardSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelCardSave.Image = ((System.Drawing.Image)(resources.GetObject("labelCardSave.Image")));
            this.labelCardSave.Location = new System.Drawing.Point(718, 36);
            this.labelCardSave.Name = "labelCardSave";
            this.labelCardSave.Size = new System.Drawing.Size(76, 20);
            this.labelCardSave.TabIndex = 115;
            this.labelCardSave.Text = "저   장";
            this.labelCardSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelCardSave.Click += new System.EventHandler(this.labelCardSave_Click);
            // 
            // labelCardAdd
            // 
            this.labelCardAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelCardAdd.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelCardAdd.ForeColor = System.Drawing.Color.Tomato;
            this.labelCardAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelCardAdd.Image")));
            this.labelCardAdd.Location = new System.Drawing.Point(560, 36);
            this.labelCardAdd.Name = "labelCardAdd";
            this.labelCardAdd.Size = new System.Drawing.Size(76, 20);
            this.labelCardAdd.TabIndex = 114;
            this.labelCardAdd.Text = "카드 등록";
            this.labelCardAdd.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelCardAdd.Click += new System.EventHandler(this.labelCardAdd_Click);
            // 
            // labelCardTitle
            // 
            this.labelCardTitle.BackColor = System.Drawing.Color.White;
            this.labelCardTitle.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelCardTitle.Image = ((System.Drawing.Image)(resources.GetObject("labelCardTitle.Image")));
            this.labelCardTitle.Location = new System.Drawing.Point(8, 40);
            this.labelCardTitle.Name = "labelCardTitle";
            this.labelCardTitle.Size = new System.Drawing.Size(64, 14);
            this.labelCardTitle.TabIndex = 113;
            this.labelCardTitle.Text = "카드 유형";
            // 
            // FormMiniCardManager
            // 
            this.ClientSize = new System.Drawing.Size(800, 390);
            this.Controls.Add(this.comboBoxCardType);
            this.Controls.Add(this.labelCardDetail);
            this.Controls.Add(this.radioButtonCardN);
            this.Controls.Add(this.radioButtonCardY);
            this.Controls.Add(this.labelPayManager);
            this.Controls.Add(this.labelRechargeManager);
            this.Controls.Add(this.labelCardDelete);
            this.Controls.Add(this.labelCardSave);
            this.Controls.Add(this.labelCardAdd);
            this.Controls.Add(this.labelCardTitle);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dw_listCard);
            this.Controls.Add(this.labelPrint);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelClose);
            this.Controls.Add(this.pictureBoxBg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormMiniCardManager";
            this.ShowInTaskbar = false;
            this.Text = "FormMiniCardManager";
            this.Load += new System.EventHandler(this.FormMiniCardManager_Load);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The form has no border or title bar, so this image label serves as its close button.
		/// </summary>
		private void labelClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Exposes ib_save, which delete, save, the pay and recharge managers and the detail
		/// window's callback set to true; nothing in this form sets it back to false.
		/// </summary>
		public bool checkSave() {
			return ib_save;
		}

		#region 폼 로드 - FormMiniCardManager_Load(object sender, System.EventArgs e)
		/// <summary>
		/// Refuses to manage cards until at least one visible bank exists: counts bankTable rows
		/// with bankVisible = 1 and closes the form with a notice when the count is zero. A failed
		/// query counts the same as zero banks.
		/// </summary>
		private void FormMiniCardManager_Load(object sender, System.EventArgs e)
		{
			string ls_sql;
			int li_ret;
			ls_sql = "";
			li_ret = 0;
			if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}
			ls_sql = " select ";
			ls_sql = ls_sql + "		count(*) ";
			ls_sql = ls_sql + "	from ";
			ls_sql = ls_sql + "		bankTable ";
			ls_sql = ls_sql + " where ";
			ls_sql = ls_sql + "		bankVisible = 1 ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

			try
			{
				// ExecuteScalar returns the count as an object; converting through ToString keeps
				// any parsing failure inside the try, where it becomes 0.
				li_ret = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
			}
			catch
			{
				li_ret = 0;
			}

			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			if (li_ret == 0)
			{
				System.Windows.Forms.MessageBox.Show("등록된 통장이 없습니다.\r\n\r\n[자산관리] -> [통장/카드 간편 관리]" +
					" 에서 [통장 등록] 을 클릭하여 통장을 우선 등록해주십시오.", "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				Close();
			}

			// Setting SelectedIndex fires comboBoxCardType_SelectedIndexChanged, which picks the
			// ordinary-card layout and performs the first readCard. Close does not leave this
			// method, so this line also runs after the no-bank notice.
			comboBoxCardType.SelectedIndex = 0;
		}
		#endregion

		#region 잔여 금액 읽기 - getRemainedMoney(int ai_bank, string as_toDate)
		/// <summary>
		/// Returns a bank's running balance up to a month: sums bankMoney from bankDetail for
		/// ai_bank, adding rows whose bankType is 1 and subtracting every other row. as_toDate is a
		/// yyyyMM string; bankDate+bankDateDay is compared as a string against the bound built from
		/// it.
		/// </summary>
		private long getRemainedMoney(int ai_bank, string as_toDate)
		{
			string ls_sql;
			string ls_todayDate;
			long ll_ret;
			OleDbDataReader oleDbDataReader1;

			oleDbConnection1.Open();

			ll_ret = 0;
			// ls_todayDate becomes the current month as yyyyMM, zero-padding the month so it can
			// compare equal to a padded as_toDate.
			ls_todayDate = System.DateTime.Now.Year.ToString();
			if ((System.DateTime.Now.Month) < 10)
			{
				ls_todayDate = ls_todayDate + "0" + System.DateTime.Now.Month.ToString();
			}
			else
			{
				ls_todayDate = ls_todayDate + System.DateTime.Now.Month.ToString();
			}

			// For the current month the bound ends at today's zero-padded day, leaving out later
			// entries in this month; for any other month it ends at day '32', which sorts after
			// every day from '01' to '31' and so takes in the whole month. Example: on the 7th,
			// the current yyyyMM becomes yyyyMM07, while an earlier yyyyMM becomes yyyyMM32.
			if (as_toDate == ls_todayDate)
			{
				if (System.DateTime.Now.Day < 10)
				{
					as_toDate = as_toDate + "0" + System.DateTime.Now.Day.ToString() ;
				}
				else
				{
					as_toDate = as_toDate + System.DateTime.Now.Day.ToString() ;
				}

			}
			else				
			{
				as_toDate = as_toDate + "32";
			}


			ll_ret = 0;
			ls_sql = " select ";
			ls_sql = ls_sql + "		bankMoney, bankType ";
			ls_sql = ls_sql + "	from ";
			ls_sql = ls_sql + "		bankDetail ";
			ls_sql = ls_sql + "	where ";
			ls_sql = ls_sql + "		bankID = " + ai_bank.ToString();
			ls_sql = ls_sql + "		and bankDate+bankDateDay between '00000000' and @toDate";
			ls_sql = ls_sql + "	order by bankDate+bankDateDay asc";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@toDate", as_toDate);
			oleDbDataReader1 = oleDbCommand1.ExecuteReader();

			while (oleDbDataReader1.Read())
			{
				// Column 1 is bankType. Example: rows (500, 1), (200, 2) and (50, 1) give 500 -
				// 200 + 50 = 350; the ORDER BY fixes the read order but does not change the sum.
				if (oleDbDataReader1.GetInt32(1) == 1)
				{
					ll_ret += oleDbDataReader1.GetInt32(0);
				}
				else
				{
					ll_ret -= oleDbDataReader1.GetInt32(0);
				}
			}

			oleDbDataReader1.Close();
			oleDbCommand1.Dispose();

			oleDbConnection1.Close();

			return ll_ret;
		}
		#endregion

		#region getWeek(string as_str)
		/// <summary>
		/// Maps an English day name, as produced by DayOfWeek.ToString(), to 0 for Sunday through 6
		/// for Saturday, the same numbers as the DayOfWeek enum; any other text, including another
		/// casing or a localized name, gives -1.
		/// </summary>
		private int getWeek(string as_str)
		{
			switch (as_str)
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
		#endregion

		#region 프린트 - labelPrint_Click(object sender, System.EventArgs e)
		/// <summary>
		/// Opens the DataWindow print dialog for whatever the grid currently shows, so the printout
		/// follows the selected view and status filter.
		/// </summary>
		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			dw_listCard.PrintDialog();
		}
		#endregion

		#region 폼 워크 - pictureBoxBg_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		/// <summary>
		/// Stores the press point relative to the pressed control; MouseMove subtracts it from the
		/// screen cursor so the same point of the window stays under the cursor while dragging.
		/// </summary>
		private void pictureBoxBg_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ipt_mousePoint = new Point(e.X, e.Y);
		}
		#endregion

		#region 폼 워크 - pictureBoxBg_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		/// <summary>
		/// Moves the form only while the left button is held. Example: pressing the background at
		/// (30, 10) and moving the cursor to screen (500, 300) puts the form's top-left corner at
		/// (470, 290).
		/// </summary>
		private void pictureBoxBg_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int newX;
			int newY;
			if(e.Button == MouseButtons.Left)
			{
				newX = System.Windows.Forms.Control.MousePosition.X - ipt_mousePoint.X;
				newY = System.Windows.Forms.Control.MousePosition.Y - ipt_mousePoint.Y;
				this.SetDesktopLocation(newX, newY);
			}
		} 
		#endregion

		#region 콤보 박스 카드 유형 변경 - comboBoxCardType_SelectedIndexChanged(object sender, System.EventArgs e)
		/// <summary>
		/// Switches the grid to the layout for the chosen card kind and reloads; the
		/// recharge-manager button is visible only in the recharge view. Changing DataWindowObject
		/// replaces the grid's columns, so readCard has to come after it.
		/// </summary>
		private void comboBoxCardType_SelectedIndexChanged(object sender, System.EventArgs e)
		{

			if (comboBoxCardType.SelectedIndex == 0)
			{
				labelRechargeManager.Visible = false;
				dw_listCard.DataWindowObject = "dw_ap_cardlist";
				readCard();
			}
			else
			{
				labelRechargeManager.Visible = true;
				dw_listCard.DataWindowObject = "dw_ap_recharge";
				readCard();
			}
		}
		#endregion

		#region readCard()
		/// <summary>
		/// Reloads dw_listCard from cardTable for the current view and status filter. The ordinary
		/// view copies columns straight into the grid, selects row 1 and refreshes the pay-day and
		/// paying-bank dropdowns. The recharge view loads cardType 9 cards, then computes per card
		/// a balance, total spending, an average and a count from noteDetail. An error during the
		/// row fill shows its message and keeps the rows read so far.
		/// </summary>
		private void readCard()
		{
			string ls_sql;
			int ll_row;
			ll_row = 0;

			OleDbDataReader oleDbDataReader1;

			// Index 0 loads ordinary cards (cardType below 9); any other index takes the recharge
			// path below.
			if (comboBoxCardType.SelectedIndex == 0)
			{
				if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
				{
					oleDbConnection1.Open();
				}

				// 카드 내역
				ls_sql = " select ";
				ls_sql = ls_sql + "		cardID, bankID,cardName, cardNumber, ";
				ls_sql = ls_sql + "		cardCompany, cardCashFrom, cardCashTo, ";
				ls_sql = ls_sql + "		cardDateFrom, cardDateTo, cardPayDay, ";
				ls_sql = ls_sql + "		cardExpireDate, cardType, cardMemo, cardOrder, cardStatus ";
				ls_sql = ls_sql + "	from ";
				ls_sql = ls_sql + "		cardTable ";
				ls_sql = ls_sql + "	where ";
				ls_sql = ls_sql + "		cardType < 9 ";
				ls_sql = ls_sql + "		and cardVisible = 1 ";
				if (radioButtonCardY.Checked)
				{
					ls_sql = ls_sql + "		and cardStatus = 'Y' ";
				}
				else
				{
					ls_sql = ls_sql + "		and cardStatus = 'N' ";
				}
				ls_sql = ls_sql + "	order by ";
				ls_sql = ls_sql + "		cardOrder asc ";

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				try
				{
					oleDbDataReader1 = oleDbCommand1.ExecuteReader();

					// ib_retrieve is raised only around the fill so dw_listCard_RowFocusChanging
					// skips its highlight work while Reset and InsertRow move the current row.
					ib_retrieve = true;
					dw_listCard.Reset();
					while (oleDbDataReader1.Read())
					{
						// InsertRow(0) appends, so the grid keeps the query's ascending cardOrder.
						ll_row = dw_listCard.InsertRow(0);
						dw_listCard.SetItemDouble(ll_row, "cardid", oleDbDataReader1.GetInt32(0));
						// cardTable.bankID goes into the cardpaybank column, whose dropdown
						// loadBankList fills from bankTable.
						dw_listCard.SetItemDouble(ll_row, "cardpaybank", oleDbDataReader1.GetInt32(1));
						dw_listCard.SetItemString(ll_row, "cardnumber", oleDbDataReader1.GetString(3));
						dw_listCard.SetItemDouble(ll_row, "cardcompany", oleDbDataReader1.GetInt32(4));

						// The four schedule strings are split only when cardCashFrom is non-blank;
						// cards saved with ' ' in these fields leave the grid columns null. Each
						// string is a one-character code followed by a two-digit day, so a code
						// followed by '05' puts the code in the ddlb column and 5 in the numeric
						// column.
						if (oleDbDataReader1.GetString(5).Trim() != "")
						{
							dw_listCard.SetItemString(ll_row, "cardcashfromddlb", oleDbDataReader1.GetString(5).Substring(0, 1));
							dw_listCard.SetItemString(ll_row, "cardcashtoddlb", oleDbDataReader1.GetString(6).Substring(0, 1));
							dw_listCard.SetItemString(ll_row, "cardusefromddlb", oleDbDataReader1.GetString(7).Substring(0, 1));
							dw_listCard.SetItemString(ll_row, "cardusetoddlb", oleDbDataReader1.GetString(8).Substring(0, 1));
							dw_listCard.SetItemDouble(ll_row, "cardcashfrom", Convert.ToInt32(oleDbDataReader1.GetString(5).Substring(1, 2)));
							dw_listCard.SetItemDouble(ll_row, "cardcashto", Convert.ToInt32(oleDbDataReader1.GetString(6).Substring(1, 2)));
							dw_listCard.SetItemDouble(ll_row, "cardusefrom", Convert.ToInt32(oleDbDataReader1.GetString(7).Substring(1, 2)));
							dw_listCard.SetItemDouble(ll_row, "carduseto", Convert.ToInt32(oleDbDataReader1.GetString(8).Substring(1, 2)));
						}

						// cardPayDay is read as text; cards saved with a type of 1 or less carry
						// -1, which converts to -1 here.
						dw_listCard.SetItemDouble(ll_row, "cardpaydate", Convert.ToInt32(oleDbDataReader1.GetString(9)));
						dw_listCard.SetItemString(ll_row, "cardexpire", oleDbDataReader1.GetString(10));
						dw_listCard.SetItemDouble(ll_row, "cardtype", oleDbDataReader1.GetInt32(11));
						dw_listCard.SetItemString(ll_row, "cardmemo", oleDbDataReader1.GetString(12));
						dw_listCard.SetItemDouble(ll_row, "cardOrder", oleDbDataReader1.GetInt32(13));
						dw_listCard.SetItemString(ll_row, "cardStatus", oleDbDataReader1.GetString(14));
					}
					oleDbDataReader1.Close();
				}
				catch (System.Exception e)
				{
					MessageBox.Show(e.Message);
				}

				ib_retrieve = false;
				oleDbCommand1.Dispose();
				oleDbConnection1.Close();

				// Clears the previous highlight, makes row 1 current and highlighted, and rebuilds
				// the pay-day dropdown for row 1's card company. GetChild returns one list for the
				// column, so that list reflects row 1's company until another company is chosen.
				if (dw_listCard.RowCount > 0)
				{
					dw_listCard.SelectRow(dw_listCard.CurrentRow, false);
					dw_listCard.SetRow(1);
					dw_listCard.SelectRow(1, true);
					makePayDay(dw_listCard.GetItemDouble(1, "cardcompany").ToString());
				}

				// Runs even when no rows were loaded, so the paying-bank dropdown is filled for
				// cards added afterwards.
				loadBankList();
			}
			else
			{
				if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
				{
					oleDbConnection1.Open();
				}

				// 카드 내역
				ls_sql = " select ";
				// The recharge view maps columns crosswise, mirroring saveRechargeDwList: cardMemo
				// is shown as cardname, cardName as cardcompany, and the integer cardCompany field
				// holds a stored amount that seeds remainedmoney.
				ls_sql = ls_sql + "		cardID, cardMemo, cardCompany, cardName, cardOrder, cardStatus ";
				ls_sql = ls_sql + "	from ";
				ls_sql = ls_sql + "		cardTable ";
				ls_sql = ls_sql + "	where ";
				ls_sql = ls_sql + "		cardType = 9 ";
				ls_sql = ls_sql + "		and cardVisible = 1 ";
				if (radioButtonCardY.Checked)
				{
					ls_sql = ls_sql + "		and cardStatus = 'Y' ";
				}
				else
				{
					ls_sql = ls_sql + "		and cardStatus = 'N' ";
				}
				ls_sql = ls_sql + "	order by ";
				ls_sql = ls_sql + "		cardOrder asc ";

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				try
				{
					oleDbDataReader1 = oleDbCommand1.ExecuteReader();

					ib_retrieve = true;
					dw_listCard.Reset();
					while (oleDbDataReader1.Read())
					{
						ll_row = dw_listCard.InsertRow(0);
						dw_listCard.SetItemDouble(ll_row, "cardid", oleDbDataReader1.GetInt32(0));
						dw_listCard.SetItemString(ll_row, "cardname", oleDbDataReader1.GetString(1));
						dw_listCard.SetItemString(ll_row, "cardcompany", oleDbDataReader1.GetString(3));
						dw_listCard.SetItemDouble(ll_row, "remainedmoney", oleDbDataReader1.GetInt32(2));
						dw_listCard.SetItemDouble(ll_row, "cardorder", oleDbDataReader1.GetInt32(4));
						dw_listCard.SetItemString(ll_row, "cardStatus", oleDbDataReader1.GetString(5));
					}
					oleDbDataReader1.Close();
				}
				catch (System.Exception e)
				{
					MessageBox.Show(e.Message);
				}

				ib_retrieve = false;
				oleDbCommand1.Dispose();

				int totalrecharge;
				int count;
				int averagerecharge;
				string as_sql;
				OleDbDataReader oleDbReader1;
				string ID;

				totalrecharge = 0;
				count = 0;
				averagerecharge = 0;

				// The treeTable row named '자산 설정' gives the node id the queries below use to split
				// notes under that node from notes under any other node. If no such row exists,
				// ExecuteScalar returns null and the ToString call throws.
				ls_sql = " select ";
				ls_sql += "		treeID ";
				ls_sql += " from ";
				ls_sql += "		treeTable ";
				ls_sql += "	where ";
				ls_sql += "		treeName = '자산 설정'";

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				int treeid = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
				oleDbCommand1.Dispose();

				// Per card, totalrecharge starts as the negated stored amount, gains the sum of
				// node notes with negative cardid, is negated back, then gains the sum with
				// positive cardid; spending under other nodes is subtracted at the end. Example:
				// stored 1000, first sum 200 over 2 notes, second sum 500 over 5 notes, spending
				// 400: -1000 + 200 = -800, negated 800, plus 500 = 1300, so remainedmoney is 1300
				// - 400 = 900.
				for (int i = 1; i < dw_listCard.RowCount + 1; i++)
				{
					count = 0;
					averagerecharge = 0;
					totalrecharge = - Convert.ToInt32(dw_listCard.GetItemDouble(i, "remainedmoney"));

					ls_sql = " select ";
					ls_sql += "		sum (noteValue), count(noteValue) ";
					ls_sql += " from ";
					ls_sql += "		noteDetail ";
					ls_sql += "	where ";
					ls_sql += "		payid = " + dw_listCard.GetItemDouble(i, "cardid").ToString();
					ls_sql += "		and nodeid = " + treeid.ToString();
					ls_sql += "		and cardid < 0 ";

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					oleDbReader1 = oleDbCommand1.ExecuteReader();
					while (oleDbReader1.Read())
					{
						if (!oleDbReader1.HasRows)
						{
							return;
						}
						else
						{
							// sum() over no rows returns a null that prints as empty text, so an
							// empty first column means no matching notes and leaves the running
							// values unchanged.
							if (oleDbReader1.GetValue(0).ToString().Trim() != "")
							{
								totalrecharge += Convert.ToInt32(oleDbReader1.GetDouble(0));
								count = oleDbReader1.GetInt32(1);
								// The first mean is negated and truncated by integer conversion;
								// with 200 over 2 notes it is -100.
								averagerecharge = -Convert.ToInt32((oleDbReader1.GetDouble(0) / Convert.ToDouble(count)));
							}
						}
					}
					totalrecharge = - totalrecharge;

					oleDbReader1.Close();
					oleDbCommand1.Dispose();



					ls_sql = " select ";
					ls_sql += "		sum (noteValue), count(noteValue) ";
					ls_sql += " from ";
					ls_sql += "		noteDetail ";
					ls_sql += "	where ";
					ls_sql += "		payid = " + dw_listCard.GetItemDouble(i, "cardid").ToString();
					ls_sql += "		and nodeid = " + treeid.ToString();
					ls_sql += "		and cardid > 0 ";

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					oleDbReader1 = oleDbCommand1.ExecuteReader();
					while (oleDbReader1.Read())
					{
						if (!oleDbReader1.HasRows)
						{
							return;
						}
						else
						{
							if (oleDbReader1.GetValue(0).ToString().Trim() != "")
							{
								totalrecharge += Convert.ToInt32(oleDbReader1.GetDouble(0));
								count = oleDbReader1.GetInt32(1);
								// The second mean is averaged with the first in integer
								// arithmetic; in the example (500 / 5 + -100) / 2 = 0.
								averagerecharge = ((Convert.ToInt32(oleDbReader1.GetDouble(0) / Convert.ToDouble(count))) + averagerecharge) / 2;
							}
						}
					}
					oleDbReader1.Close();
					oleDbCommand1.Dispose();

					dw_listCard.SetItemDouble(i, "averagerecharge", averagerecharge);

					ls_sql = " select ";
					ls_sql += "		sum (noteValue)  ";
					ls_sql += " from ";
					ls_sql += "		noteDetail ";
					ls_sql += "	where ";
					// Spending is every note tied to this card by cardid under any node except the
					// tree node; a null sum and a failing query both count as 0.
					ls_sql += "		cardid = " + dw_listCard.GetItemDouble(i, "cardid").ToString();
					ls_sql += "		and nodeid <> " + treeid.ToString();

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					as_sql = "";
					try
					{
						as_sql = oleDbCommand1.ExecuteScalar().ToString();
					}
					catch(System.Exception e)
					{
						e.ToString();
						as_sql = "0";
					}
					oleDbCommand1.Dispose();

					if (as_sql.Trim() == "")
					{
						as_sql = "0";
					}					

					dw_listCard.SetItemDouble(i, "totaloutput", Convert.ToInt32(as_sql));
					// remainedmoney is overwritten with the computed balance, replacing the stored
					// amount that seeded the calculation.
					dw_listCard.SetItemDouble(i, "remainedmoney", totalrecharge - Convert.ToInt32(as_sql));

					ls_sql = " select ";
					ls_sql += "		count(noteValue) ";
					ls_sql += " from ";
					ls_sql += "		noteDetail ";
					ls_sql += "	where ";
					// chargecount counts node notes paid from this card whatever the sign of their
					// cardid, unlike the two sums above.
					ls_sql += "		payid = " + dw_listCard.GetItemDouble(i, "cardid").ToString();
					ls_sql += "		and nodeid = " + treeid.ToString();

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					ID = "0";
					try
					{
						ID = oleDbCommand1.ExecuteScalar().ToString().Trim();
					}
					catch (System.Exception e)
					{
						e.ToString();
						ID = "0";
					}

					oleDbCommand1.Dispose();

					dw_listCard.SetItemDouble(i, "chargecount", Convert.ToDouble(ID));
				}

				oleDbConnection1.Close();

				if (dw_listCard.RowCount > 0)
				{
					dw_listCard.SelectRow(dw_listCard.CurrentRow, false);
					dw_listCard.SetRow(1);
					dw_listCard.SelectRow(1, true);
				}
			}
		}
		#endregion

		#region radioButtonCardY_CheckedChanged(object sender, System.EventArgs e)
		/// <summary>
		/// Both radio handlers act only for the button that became checked, so switching status
		/// reloads once rather than twice.
		/// </summary>
		private void radioButtonCardY_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonCardY.Checked)
			{
				readCard();
			}
		}
		#endregion

		#region radioButtonCardN_CheckedChanged(object sender, System.EventArgs e)
		private void radioButtonCardN_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonCardN.Checked)
			{
				readCard();
			}
		}
		#endregion

		#region labelCardAdd_Click(object sender, System.EventArgs e)
		/// <summary>
		/// Adds an unsaved card at the top of the grid marked row_status 'I', after possibly
		/// showing a help dialog whose number depends on the view. Nothing reaches the database
		/// until Save.
		/// </summary>
		private void labelCardAdd_Click(object sender, System.EventArgs e)
		{
			int ll_row;
			mideNix.FormShowHelpMemo formShowHelpMemo;

			if (comboBoxCardType.SelectedIndex == 0)
			{
				// The help dialog is shown only when its getRead() returns true.
				formShowHelpMemo = new mideNix.FormShowHelpMemo(2);
				if (formShowHelpMemo.getRead())
				{
					formShowHelpMemo.ShowDialog();
				}

				if (dw_listCard.CurrentRow > 0)
				{
					dw_listCard.SelectRow(dw_listCard.CurrentRow, false);
				}

				// InsertRow(1) inserts before the current first row; the old highlight is cleared
				// first so only the new row ends up selected.
				ll_row = dw_listCard.InsertRow(1);
				dw_listCard.SetItemString(ll_row, "row_status", "I");
				dw_listCard.SelectRow(ll_row, true);
				dw_listCard.SetRow(ll_row);
			}
			else
			{
				mideNix.FormShowHelpMemo form = new mideNix.FormShowHelpMemo(12);
				if (form.getRead())
				{
					form.ShowDialog();
				}
				if (dw_listCard.CurrentRow > 0)
				{
					dw_listCard.SelectRow(dw_listCard.CurrentRow, false);
				}

				ll_row = dw_listCard.InsertRow(1);
				dw_listCard.SetItemString(ll_row, "row_status", "I");
				dw_listCard.SelectRow(ll_row, true);
				dw_listCard.SetRow(ll_row);
			}
		}
		#endregion

		#region labelCardDelete_Click(object sender, System.EventArgs e)
		/// <summary>
		/// Deletes the current card after confirmation. A row still marked 'I' is only removed from
		/// the grid and the method returns before ib_save and the completion notice. A saved card,
		/// after a second confirmation, is hidden at once in the database by setting cardVisible =
		/// 0, prefixing its memo with '[삭제카드]' and logging its id in deletedNoteID.
		/// </summary>
		private void labelCardDelete_Click(object sender, System.EventArgs e)
		{
			string ls_sql;
			string ls_ment;
			string ls_memo;

			if (comboBoxCardType.SelectedIndex == 0)
			{
				if (dw_listCard.CurrentRow < 1)
				{
					MessageBox.Show("삭제할 카드를 선택해주십시오.", "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					return;
				}

				ls_ment = "정말로 삭제하시겠습니까 ?";
				if (MessageBox.Show(ls_ment, "알림", MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.No)
				{
					return;
				}

				// 자료 중 insert 된 자료는 insert 상태에서 삭제 바로 처리.
				if (dw_listCard.GetItemString(dw_listCard.CurrentRow, "row_status") == "I")
				{
					dw_listCard.DeleteRow(dw_listCard.CurrentRow);
					return;
				}
				else
				{
					if (MessageBox.Show("저장 버튼 클릭을 확인하지않고\r\n\r\n선택하신 카드가 바로 삭제됩니다.\r\n\r\n정말로 카드를 삭제하시겠습니까 ?", "알림", MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.No)
					{
						return;
					}

					if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
					{
						oleDbConnection1.Open();
					}

					// update
					ls_sql = " update ";
					ls_sql = ls_sql + "		cardTable ";
					ls_sql = ls_sql + "	set ";
					ls_sql = ls_sql + "		cardVisible = 0, ";
					ls_sql = ls_sql + "		cardMemo = @cardMemo ";
					ls_memo = "[삭제카드]" + dw_listCard.GetItemString(dw_listCard.CurrentRow, "cardmemo");
					ls_sql = ls_sql + "	where ";

					if (comboBoxCardType.SelectedIndex == 0)
					{
						ls_sql = ls_sql + "		cardid = " + dw_listCard.GetItemDouble(dw_listCard.CurrentRow, "cardid").ToString();
					}
					else
					{
						ls_sql = ls_sql + "		cardid = " + dw_listCard.GetItemDouble(dw_listCard.CurrentRow, "cardid").ToString();
					}

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@cardMemo", ls_memo);
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();

					// deletedNoteID receives the id with the 'cardTable' tag, the same pair
					// saveCardList and saveRechargeDwList write when they remove a row outright.
					ls_sql = " insert into deletedNoteID ";
					ls_sql = ls_sql + "		(noteID, chk) ";
					ls_sql = ls_sql + "	values ";
					ls_sql = ls_sql + "		(" + dw_listCard.GetItemDouble(dw_listCard.CurrentRow, "cardid").ToString() + ", 'cardTable') ";

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();

					oleDbConnection1.Close();

					// RowsDiscard drops the row without moving it to the delete buffer, so a later
					// save does not issue a second, physical delete for a card already hidden
					// here.
					dw_listCard.RowsDiscard(dw_listCard.CurrentRow, dw_listCard.CurrentRow, DataBuffer.Primary);
				}
			}
			else
			{
				if (dw_listCard.CurrentRow < 1)
				{
					MessageBox.Show("삭제할 카드를 선택해주십시오.", "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					return;
				}

				ls_ment = "정말로 삭제하시겠습니까 ?";
				if (MessageBox.Show(ls_ment, "알림", MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.No)
				{
					return;
				}

				// 자료 중 insert 된 자료는 insert 상태에서 삭제 바로 처리.
				if (dw_listCard.GetItemString(dw_listCard.CurrentRow, "row_status") == "I")
				{
					dw_listCard.DeleteRow(dw_listCard.CurrentRow);
					return;
				}
				else
				{
					if (MessageBox.Show("저장 버튼 클릭을 확인하지않고\r\n\r\n선택하신 카드가 바로 삭제됩니다.\r\n\r\n정말로 카드를 삭제하시겠습니까 ?", "알림", MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.No)
					{
						return;
					}

					if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
					{
						oleDbConnection1.Open();
					}

					// In the recharge view the row is marked 'D' before being discarded; the
					// discard removes it from the grid either way.
					dw_listCard.SetItemString(dw_listCard.CurrentRow, "row_status", "D");

					// update
					ls_sql = " update ";
					ls_sql = ls_sql + "		cardTable ";
					ls_sql = ls_sql + "	set ";
					ls_sql = ls_sql + "		cardVisible = 0, ";
					ls_sql = ls_sql + "		cardMemo = @cardMemo ";

					if (comboBoxCardType.SelectedIndex == 0)
					{
						// The recharge layout keeps the card's memo text in the cardname column
						// (see readCard), so that column supplies the prefixed memo in that view.
						ls_memo = "[삭제카드]" + dw_listCard.GetItemString(dw_listCard.CurrentRow, "cardmemo");
					}
					else
					{
						ls_memo = "[삭제카드]" + dw_listCard.GetItemString(dw_listCard.CurrentRow, "cardname");
					}
					ls_sql = ls_sql + "	where ";

					if (comboBoxCardType.SelectedIndex == 0)
					{
						ls_sql = ls_sql + "		cardid = " + dw_listCard.GetItemDouble(dw_listCard.CurrentRow, "cardid").ToString();
					}
					else
					{
						ls_sql = ls_sql + "		cardid = " + dw_listCard.GetItemDouble(dw_listCard.CurrentRow, "cardid").ToString();
					}

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@cardMemo", ls_memo);
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();

					ls_sql = " insert into deletedNoteID ";
					ls_sql = ls_sql + "		(noteID, chk) ";
					ls_sql = ls_sql + "	values ";
					ls_sql = ls_sql + "		(" + dw_listCard.GetItemDouble(dw_listCard.CurrentRow, "cardid").ToString() + ", 'cardTable') ";

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();

					oleDbConnection1.Close();

					dw_listCard.RowsDiscard(dw_listCard.CurrentRow, dw_listCard.CurrentRow, DataBuffer.Primary);
				}
			}

			// Reached only after a saved card has been hidden; the 'I' path returned earlier.
			ib_save = true;

			ls_ment = "선택하신 카드가 삭제되었습니다.";
			MessageBox.Show(ls_ment, "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
		}
		#endregion

		#region labelCardSave_Click(object sender, System.EventArgs e)
		/// <summary>
		/// Commits the active cell, checks that every row has a non-null name (cardmemo in the
		/// ordinary view, cardname in the recharge view) with no single quote after its first
		/// character, then hands off to saveCardList or saveRechargeDwList. ib_save is set whenever
		/// these checks pass, even if the save method then stops on its own checks.
		/// </summary>
		private void labelCardSave_Click(object sender, System.EventArgs e)
		{
			// AcceptText pushes the text in the active cell into the row so the checks see the
			// latest edit.
			dw_listCard.AcceptText();


			if (comboBoxCardType.SelectedIndex == 0)
			{
				for (int i = 1; i < dw_listCard.RowCount + 1; i++)
				{
					if (dw_listCard.IsItemNull(i, "cardmemo"))
					{
						MessageBox.Show("카드 이름을 입력해주십시오.", "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						return;
					}

					if (dw_listCard.GetItemString(i, "cardmemo").IndexOf("'") > 0)
					{
						MessageBox.Show("카드 이름에 ' 를 포함하지 말아주십시오.", "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						return;
					}
				}
				saveCardList();
			}
			else
			{
				for (int i = 1; i < dw_listCard.RowCount + 1; i++)
				{
					if (dw_listCard.IsItemNull(i, "cardname"))
					{
						MessageBox.Show("카드 이름을 입력해주십시오.", "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						return;
					}

					if (dw_listCard.GetItemString(i, "cardname").IndexOf("'") > 0)
					{
						MessageBox.Show("카드 이름에 ' 를 포함하지 말아주십시오.", "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						return;
					}
				}
				saveRechargeDwList();
			}

			ib_save = true;
		}
		#endregion

		#region loadBankList()
		/// <summary>
		/// Fills the list behind the cardpaybank column with visible banks whose bankStatus is 'Y',
		/// in bankOrder order, so the grid can show and pick a bank by bankID. An error shows a
		/// message tagged [카드관리 MSG_01] and leaves the list as far as it was filled.
		/// </summary>
		private void loadBankList()
		{
			Sybase.DataWindow.DataWindowChild dwc_temp;
			string ls_sql;
			int ll_row;

			OleDbDataReader oleDbDataReader1;

			// GetChild returns the list behind the cardpaybank column; Reset empties it before the
			// refill.
			dwc_temp = dw_listCard.GetChild("cardpaybank");
			if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}
			try
			{
				ls_sql = " select ";
				ls_sql = ls_sql + "		bankID, bankName ";
				ls_sql = ls_sql + "	from ";
				ls_sql = ls_sql + "		bankTable ";
				ls_sql = ls_sql + " where ";
				ls_sql = ls_sql + "		bankVisible = 1 ";
				ls_sql = ls_sql + "		and bankStatus = 'Y' ";
				ls_sql = ls_sql + " order by ";
				ls_sql = ls_sql + "		bankOrder asc";

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				oleDbDataReader1 = oleDbCommand1.ExecuteReader();

				dwc_temp.Reset();
				while (oleDbDataReader1.Read())
				{
					// InsertRow(0) appends, keeping the bankOrder order.
					ll_row = dwc_temp.InsertRow(0);
					dwc_temp.SetItemDouble(ll_row, "bankID", oleDbDataReader1.GetInt32(0));
					dwc_temp.SetItemString(ll_row, "bankName", oleDbDataReader1.GetString(1));
				}

				if (dwc_temp.RowCount > 0)
				{
					dwc_temp.SetRow(1);
				}

				oleDbDataReader1.Close();
				oleDbCommand1.Dispose();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, "[카드관리 MSG_01]");
			}

			oleDbConnection1.Close();

			dw_listCard.AcceptText();
			dw_listCard.Refresh();
		}
		#endregion

		#region saveRechargeDwList()
		/// <summary>
		/// Writes the recharge view back: stops when nothing is inserted, updated or deleted,
		/// requires a non-blank name and a company on every row, removes delete-buffer rows,
		/// inserts 'I' rows as cardType 9 and updates 'U' rows, then reloads and marks every row
		/// 'N'. A failing insert or update shows its message and the loop continues with the next
		/// row.
		/// </summary>
		private void saveRechargeDwList()
		{
			string ls_sql;
			string ls_contents;
			int i;
			int ll_order = 0;
			int ll_year;
			int ll_month;
			string ls_date;
			double ld_card;
			double ld_remained;

			dw_listCard.AcceptText();

			ll_year = System.DateTime.Now.Year;
			ll_month = System.DateTime.Now.Month;
			ls_date = ll_year.ToString() + "/" + ll_month.ToString();

			// FindRow returns 0 when no row matches, so all three tests below 1 mean no inserted,
			// updated or deleted rows.
			if (dw_listCard.FindRow("row_status = 'I'", 1, dw_listCard.RowCount) < 1 &&
				dw_listCard.FindRow("row_status = 'U'", 1, dw_listCard.RowCount) < 1 &&
				dw_listCard.DeletedCount < 1)
			{
				ls_contents = "저장할 내용이 없습니다.";
				MessageBox.Show(ls_contents, "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}

			for (i = 1; i < dw_listCard.RowCount + 1; i++)
			{
				if((dw_listCard.IsItemNull(i, "cardname")) || dw_listCard.GetItemString(i, "cardname").Trim() == "")
				{
					ls_contents = "카드 이름이 입력되지 않은 카드가 있습니다." +
						"\r\n\r\n카드 이름은 가계부 입력할때 나오는 카드 목록에서 사용하는 이름입니다." +
						"\r\n\r\n카드 이름을 입력후 저장하십시오.";
					MessageBox.Show(ls_contents, "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					return;
				}

			}

			if (dw_listCard.FindRow("isnull(cardcompany)", 1, dw_listCard.RowCount) > 0)
			{
				ls_contents = "카드 회사가 입력되지 않은 카드가 있습니다.\r\n\r\n확인후 저장하십시오.";
				MessageBox.Show(ls_contents, "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}

			if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			// Delete-buffer rows are read with their original values; each is removed from
			// cardTable and logged in deletedNoteID.
			for (i = 1; i < dw_listCard.DeletedCount + 1; i++)
			{
				ls_sql = " delete ";
				ls_sql = ls_sql + "		from cardTable ";
				ls_sql = ls_sql + "	where ";
				ls_sql = ls_sql + "		cardID = " + dw_listCard.GetItemDouble(i, "cardID", DataBuffer.Delete, true).ToString();

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();

				ls_sql = " insert into deletedNoteID ";
				ls_sql = ls_sql + "		(noteID, chk) ";
				ls_sql = ls_sql + "	values ";
				ls_sql = ls_sql + "		(" + dw_listCard.GetItemDouble(i, "cardID", DataBuffer.Delete, true).ToString() + ", 'cardTable') ";

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
			}

			// cardType 9 marks a recharge card, the value readCard filters on for this view.
			ld_card = 9;

			for (i = 1; i < dw_listCard.RowCount + 1; i++)
			{
				if (dw_listCard.GetItemString(i, "row_status") == "I")
				{
					ls_sql = " select ";
					ls_sql = ls_sql + "		max (cardOrder) ";
					ls_sql = ls_sql + " from ";
					ls_sql = ls_sql + "		cardTable ";

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					try
					{
						// New cards go after the highest cardOrder in the whole table, across both
						// card kinds. On an empty table max() returns DBNull, whose empty text
						// fails to convert, so the catch starts at 1.
						ll_order = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString()) + 1;
					}
					catch (System.Exception e)
					{
						e.ToString();
						ll_order = 1;
					}

					oleDbCommand1.Dispose();

					ls_sql = " insert ";
					ls_sql = ls_sql + "	into cardTable ";
					ls_sql = ls_sql + "		(cardMemo, cardName, cardOrder, cardCompany,cardType, cardNumber) ";
					ls_sql = ls_sql + "	values ";
					ls_sql = ls_sql + "		(@cardMemo, @cardName, @cardOrder, @cardCompany, @cardType, @cardNumber) ";

					// OLE DB binds these parameters by position, not by name, so the Add calls
					// must stay in the same order as the placeholders in the SQL.
					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@cardMemo", dw_listCard.GetItemString(i, "cardname"));	// 카드 메모 == 카드 이름
					oleDbCommand1.Parameters.Add("@cardName", dw_listCard.GetItemString(i, "cardcompany"));	// 카드 이름 == 카드 회사

					oleDbCommand1.Parameters.Add("@cardOrder", ll_order);	// 카드 정렬 순서
					// The grid's remainedmoney is stored as text in cardCompany, which readCard
					// reads back as the integer seed for the balance.
					oleDbCommand1.Parameters.Add("@cardCompany", dw_listCard.GetItemDouble(i, "remainedmoney").ToString());
					oleDbCommand1.Parameters.Add("@cardType", ld_card);	// 카드 유형
					// Recharge cards get '****' as their card number; ls_date is reused only to
					// carry that value.
					ls_date = "****";
					oleDbCommand1.Parameters.Add("@cardNumber", ls_date);
				}
				else if (dw_listCard.GetItemString(i, "row_status") == "U")
				{
					// The stored amount is the shown remaining amount plus spending minus average
					// recharge times recharge count, so the next readCard, which adds the recharges
					// back and subtracts spending, shows about the same figure.
					ld_remained = dw_listCard.GetItemDouble(i, "remainedmoney") + dw_listCard.GetItemDouble(i, "totaloutput") - (dw_listCard.GetItemDouble(i, "averagerecharge") * dw_listCard.GetItemDouble(i, "chargecount"));
					// Updates write the name into cardMemo, the company text into cardName and the
					// adjusted amount into cardCompany, the same crosswise mapping as the insert.
					ls_sql = " update ";
					ls_sql = ls_sql + "		cardTable ";
					ls_sql = ls_sql + "	set ";
					ls_sql = ls_sql + "		n_share = 'U', ";
					ls_sql = ls_sql + "		cardMemo = @cardMemo, ";
					ls_sql = ls_sql + "		cardCompany = @cardCompany, ";
					ls_sql = ls_sql + "		cardName = @cardName, ";
					ls_sql = ls_sql + "		cardStatus = @cardStatus ";
					ls_sql = ls_sql + "	where ";
					ls_sql = ls_sql + "		cardid = @cardid ";

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

					oleDbCommand1.Parameters.Add("@cardMemo", dw_listCard.GetItemString(i, "cardname"));	// 카드 메모 == 카드 이름
					oleDbCommand1.Parameters.Add("@cardCompany", ld_remained.ToString());
					oleDbCommand1.Parameters.Add("@cardName", dw_listCard.GetItemString(i, "cardcompany"));
					oleDbCommand1.Parameters.Add("@cardStatus", dw_listCard.GetItemString(i, "cardStatus"));
					oleDbCommand1.Parameters.Add("cardid", dw_listCard.GetItemDouble(i, "cardid"));
				}

				// Each row whose status is not 'N' runs the command built for it; a failure is
				// shown and the loop moves on, so rows written before it stay written.
				if (dw_listCard.GetItemString(i, "row_status") != "N")
				{
					try
					{
						oleDbCommand1.ExecuteNonQuery();
					}
					catch (System.Exception e)
					{
						MessageBox.Show(e.Message);
					}
					oleDbCommand1.Dispose();
				}
			}

			oleDbConnection1.Close();

			// readCard rebuilds the grid from the database, so the status reset below has to
			// follow it to apply to the fresh rows.
			readCard();

			for (i = 1; i < dw_listCard.RowCount + 1; i++)
			{
				dw_listCard.SetItemString(i, "row_status", "N");
			}

			ls_contents = "저장이 완료되었습니다.";
			MessageBox.Show(ls_contents, "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
		}
		#endregion

		#region saveCardList()
		/// <summary>
		/// Validates and writes the ordinary view: per-row name checks (non-blank, no quote after
		/// the first character, not one of '현금', '카드' or '기본카드'), full schedule checks for cardType
		/// 2, company and bank checks when a type 0 row exists, then table-wide FindRow checks. It
		/// then removes delete-buffer rows, inserts 'I' rows, updates 'U' rows, reloads and marks
		/// every row 'N'.
		/// </summary>
		private void saveCardList()
		{
			string ls_sql;
			string ls_contents;
			int i;
			int ll_order = 0;
			int ll_year;
			int ll_month;
			string ls_date;

			dw_listCard.AcceptText();

			ll_year = System.DateTime.Now.Year;
			ll_month = System.DateTime.Now.Month;
			ls_date = ll_year.ToString() + "/" + ll_month.ToString();

			if (dw_listCard.FindRow("row_status = 'I'", 1, dw_listCard.RowCount) < 1 &&
				dw_listCard.FindRow("row_status = 'U'", 1, dw_listCard.RowCount) < 1 &&
				dw_listCard.DeletedCount < 1)
			{
				ls_contents = "저장할 내용이 없습니다.";
				MessageBox.Show(ls_contents, "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}

			for (i = 1; i < dw_listCard.RowCount + 1; i++)
			{
				// Rows with no type skip these checks and are caught by the isnull(cardtype) test
				// after the loop.
				if (dw_listCard.IsItemNull(i, "cardtype"))
				{
					continue;
				}
				if (dw_listCard.IsItemNull(i, "cardmemo"))
				{
					ls_contents = "카드 이름이 입력되지 않은 카드가 있습니다." +
						"\r\n\r\n카드 이름은 가계부 입력할때 나오는 카드 목록에서 사용하는 이름입니다." +
						"\r\n\r\n카드 이름을 입력후 저장하십시오.";
					MessageBox.Show(ls_contents, "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					return;
				}
				else if (dw_listCard.GetItemString(i, "cardmemo").Trim() == "")
				{
					ls_contents = "카드 이름이 입력되지 않은 카드가 있습니다." +
						"\r\n\r\n카드 이름은 가계부 입력할때 나오는 카드 목록에서 사용하는 이름입니다." +
						"\r\n\r\n카드 이름을 입력후 저장하십시오.";
					MessageBox.Show(ls_contents, "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					return;
				}
				else if (dw_listCard.GetItemString(i, "cardmemo").IndexOf("'") > 0)
				{
					ls_contents = "카드 이름에 ' 를 포함하지 말아주십시오.";
					MessageBox.Show(ls_contents, "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					return;
				}
				else if (dw_listCard.GetItemString(i, "cardmemo").Trim() == "현금")
				{
					ls_contents = "카드명이 '현금' 이라고 입력된 카드가 있습니다." +
						"\r\n\r\n카드 이름을 상세히 입력해주십시오.";
					MessageBox.Show(ls_contents, "유리트", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					return;
				}
				else if (dw_listCard.GetItemString(i, "cardmemo").Trim() == "카드")
				{
					ls_contents = "카드명이 '카드' 라고 입력된 카드가 있습니다." +
						"\r\n\r\n카드 이름을 상세히 입력해주십시오.";
					MessageBox.Show(ls_contents, "유리트", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					return;
				}
				else if (dw_listCard.GetItemString(i, "cardmemo").Trim() == "기본카드")
				{
					ls_contents = "카드명이 '기본카드' 라고 입력된 카드가 있습니다." +
						"\r\n\r\n카드 이름을 상세히 입력해주십시오.";
					MessageBox.Show(ls_contents, "유리트", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					return;
				}

				// Type 2 needs all nine schedule fields: the pay day plus a code and a day for
				// each of the four period ends.
				if (dw_listCard.GetItemDouble(i, "cardtype") == 2)
				{
					if (dw_listCard.IsItemNull(i, "cardpaydate"))
					{
						MessageBox.Show("결제일을 설정하지않은 카드가 있습니다.", "확인", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						return;
					}

					if (dw_listCard.IsItemNull(i, "cardusefromddlb"))
					{
						MessageBox.Show("청구기간 시작 유형을 설정하지않은 카드가 있습니다.", "확인", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						return;
					}

					if (dw_listCard.IsItemNull(i, "cardusetoddlb"))
					{
						MessageBox.Show("청구기간 종료 유형을 설정하지않은 카드가 있습니다.", "확인", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						return;
					}

					if (dw_listCard.IsItemNull(i, "cardcashfromddlb"))
					{
						MessageBox.Show("현금서비스 시작 유형을 설정하지않은 카드가 있습니다.", "확인", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						return;
					}

					if (dw_listCard.IsItemNull(i, "cardcashtoddlb"))
					{
						MessageBox.Show("현금서비스 종료 유형을 설정하지않은 카드가 있습니다.", "확인", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						return;
					}

					if (dw_listCard.IsItemNull(i, "cardusefrom"))
					{
						MessageBox.Show("청구기간 시작일을 설정하지않은 카드가 있습니다.", "확인", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						return;
					}

					if (dw_listCard.IsItemNull(i, "carduseto"))
					{
						MessageBox.Show("청구기간 종료일을 설정하지않은 카드가 있습니다.", "확인", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						return;
					}

					if (dw_listCard.IsItemNull(i, "cardcashfrom"))
					{
						MessageBox.Show("현금서비스 시작일을 설정하지않은 카드가 있습니다.", "확인", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						return;
					}

					if (dw_listCard.IsItemNull(i, "cardcashto"))
					{
						MessageBox.Show("현금서비스 종료일을 설정하지않은 카드가 있습니다.", "확인", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						return;
					}
				}

				// For a type 0 row these FindRow calls test the whole grid, not just row i.
				if (dw_listCard.GetItemDouble(i, "cardtype") == 0)	// 체크 카드일때만 표시
				{
					if (dw_listCard.FindRow("isnull(cardcompany)", 1, dw_listCard.RowCount) > 0)
					{
						ls_contents = "카드 회사가 설정되지 않은 카드가 있습니다.\r\n\r\n확인후 저장하십시오.";
						MessageBox.Show(ls_contents, "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						return;
					}

					if (dw_listCard.FindRow("isnull(cardpaybank)", 1, dw_listCard.RowCount) > 0)
					{
						ls_contents = "결제 은행이 지정되지 않은 카드가 있습니다.\r\n\r\n확인후 저장하십시오.";
						MessageBox.Show(ls_contents, "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						return;
					}					
				}
			}

			if (dw_listCard.FindRow("isnull(cardtype)", 1, dw_listCard.RowCount) > 0)
			{
				ls_contents = "카드 종류가 설정되지 않은 카드가 있습니다.\r\n\r\n확인후 저장하십시오.";
				MessageBox.Show(ls_contents, "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}

			if (dw_listCard.FindRow("isnull(cardcompany)", 1, dw_listCard.RowCount) > 0)
			{
				ls_contents = "카드 회사가 설정되지 않은 카드가 있습니다.\r\n\r\n확인후 저장하십시오.";
				MessageBox.Show(ls_contents, "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}

			// Types above 1 need a pay day from 1 to 31; entry through dw_listCard_ItemChanged
			// limits new values to 1 to 28.
			if (dw_listCard.FindRow("isnull(cardpaydate) and cardtype > 1", 1, dw_listCard.RowCount) > 0)
			{
				ls_contents = "결제일이 입력되지 않은 신용 카드가 있습니다.\r\n\r\n확인후 저장하십시오.";
				MessageBox.Show(ls_contents, "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
			else if (dw_listCard.FindRow("(cardpaydate < 1 or cardpaydate > 31) and cardtype > 1", 1, dw_listCard.RowCount) > 0)
			{
				ls_contents = "결제일이 올바르게 입력되지 않은 신용 카드가 있습니다.\r\n\r\n확인후 저장하십시오.";
				MessageBox.Show(ls_contents, "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}

			if (dw_listCard.FindRow("isnull(cardpaybank)", 1, dw_listCard.RowCount) > 0)
			{
				ls_contents = "결제 은행이 지정되지 않은 카드가 있습니다.\r\n\r\n확인후 저장하십시오.";
				MessageBox.Show(ls_contents, "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}

			// Open is called without a state check, so this requires the connection to be closed
			// on entry.
			oleDbConnection1.Open();

			for (i = 1; i < dw_listCard.DeletedCount + 1; i++)
			{
				ls_sql = " delete ";
				ls_sql = ls_sql + "		from cardTable ";
				ls_sql = ls_sql + "	where ";
				ls_sql = ls_sql + "		cardID = " + dw_listCard.GetItemDouble(i, "cardID", DataBuffer.Delete, true).ToString();

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();

				ls_sql = " insert into deletedNoteID ";
				ls_sql = ls_sql + "		(noteID, chk) ";
				ls_sql = ls_sql + "	values ";
				ls_sql = ls_sql + "		(" + dw_listCard.GetItemDouble(i, "cardID", DataBuffer.Delete, true).ToString() + ", 'cardTable') ";

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
			}


			for (i = 1; i < dw_listCard.RowCount + 1; i++)
			{
				if (dw_listCard.GetItemString(i, "row_status") == "I")
				{
					// Same ordering rule as the recharge save: after the highest cardOrder in the
					// table, or 1 when the table is empty.
					ls_sql = " select ";
					ls_sql = ls_sql + "		max (cardOrder) ";
					ls_sql = ls_sql + " from ";
					ls_sql = ls_sql + "		cardTable ";

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					try
					{
						ll_order = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString()) + 1;
					}
					catch (System.Exception e)
					{
						e.ToString();
						ll_order = 1;
					}

					oleDbCommand1.Dispose();


					ls_sql = " insert ";
					ls_sql = ls_sql + "	into cardTable ";
					ls_sql = ls_sql + "		(bankID, cardNumber, cardCompany, cardCashFrom, cardCashTo, ";
					ls_sql = ls_sql + "		 cardDateFrom, cardDateTo, cardPayDay, cardExpireDate, cardType, cardMemo, cardOrder) ";
					ls_sql = ls_sql + "	values ";
					ls_sql = ls_sql + "		(@bankID, @cardNumber, @cardCompany, @cardCashFrom, @cardCashTo, ";
					ls_sql = ls_sql + "		 @cardDateFrom, @cardDateTo, @cardPayDay, @cardExpireDate, @cardType, @cardMemo, @cardOrder) ";

					// Parameters bind by position, so each Add must stay in the order of the
					// twelve placeholders in the VALUES list.
					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@bankID", dw_listCard.GetItemDouble(i, "cardpaybank"));
					if (dw_listCard.IsItemNull(i, "cardnumber"))
					{
						oleDbCommand1.Parameters.Add("@cardNumber", " ");
					}
					else
					{
						// A typed card number is stored with '*' appended; a null one is stored as
						// a single space.
						oleDbCommand1.Parameters.Add("@cardNumber", dw_listCard.GetItemString(i, "cardnumber") + "*");
					}


					oleDbCommand1.Parameters.Add("@cardCompany", dw_listCard.GetItemDouble(i, "cardcompany"));
					// Schedule strings are rebuilt as the one-character code plus a two-digit day,
					// the form readCard splits apart. Example: day 5 gives the code followed by
					// '05', day 12 the code followed by '12'. Types 1 and below store a single
					// space instead.
					if (dw_listCard.GetItemDouble(i, "cardtype") > 1)
					{
						ls_date = dw_listCard.GetItemString(i, "cardcashfromddlb");
						if (dw_listCard.GetItemDouble(i, "cardcashfrom") < 10)
						{
							ls_date = ls_date + "0" + dw_listCard.GetItemDouble(i, "cardcashfrom").ToString();
						}
						else
						{
							ls_date = ls_date + dw_listCard.GetItemDouble(i, "cardcashfrom").ToString();
						}
					}
					else
					{
						ls_date = " ";
					}
					oleDbCommand1.Parameters.Add("@cardCashFrom", ls_date);
					if (dw_listCard.GetItemDouble(i, "cardtype") > 1)
					{
						ls_date = dw_listCard.GetItemString(i, "cardcashtoddlb");
						if (dw_listCard.GetItemDouble(i, "cardcashto") < 10)
						{
							ls_date = ls_date + "0" + dw_listCard.GetItemDouble(i, "cardcashto").ToString();
						}
						else
						{
							ls_date = ls_date + dw_listCard.GetItemDouble(i, "cardcashto").ToString();
						}
					}
					else
					{
						ls_date = " ";
					}
					oleDbCommand1.Parameters.Add("@cardCashTo", ls_date);
					if (dw_listCard.GetItemDouble(i, "cardtype") > 1)
					{
						ls_date = dw_listCard.GetItemString(i, "cardusefromddlb");
						if (dw_listCard.GetItemDouble(i, "cardusefrom") < 10)
						{
							ls_date = ls_date + "0" + dw_listCard.GetItemDouble(i, "cardusefrom").ToString();
						}
						else
						{
							ls_date = ls_date + dw_listCard.GetItemDouble(i, "cardusefrom").ToString();
						}
					}
					else
					{
						ls_date = " ";
					}
					oleDbCommand1.Parameters.Add("@cardDateFrom", ls_date);

					if (dw_listCard.GetItemDouble(i, "cardtype") > 1)
					{
						ls_date = dw_listCard.GetItemString(i, "cardusetoddlb");
						if (dw_listCard.GetItemDouble(i, "carduseto") < 10)
						{
							ls_date = ls_date + "0" + dw_listCard.GetItemDouble(i, "carduseto").ToString();
						}
						else
						{
							ls_date = ls_date + dw_listCard.GetItemDouble(i, "carduseto").ToString();
						}
					}
					else
					{
						ls_date = " ";
					}
					oleDbCommand1.Parameters.Add("@cardDateTo", ls_date);

					if (dw_listCard.GetItemDouble(i, "cardtype") > 1)
					{
						oleDbCommand1.Parameters.Add("@cardPayDay", dw_listCard.GetItemDouble(i, "cardpaydate"));
					}
					else
					{
						// Cards of type 1 or less store -1 as the pay day.
						oleDbCommand1.Parameters.Add("@cardPayDay", -1);
					}

					// Expiry is kept only for types above 0; null or blank input is stored as a
					// single space.
					if (dw_listCard.GetItemDouble(i, "cardtype") > 0)
					{
						if (dw_listCard.IsItemNull(i, "cardexpire"))
						{
							oleDbCommand1.Parameters.Add("@cardExpireDate", " ");
						}
						else if (dw_listCard.GetItemString(i, "cardexpire").Trim() == "")
						{
							oleDbCommand1.Parameters.Add("@cardExpireDate", " ");
						}
						else
						{
							oleDbCommand1.Parameters.Add("@cardExpireDate", dw_listCard.GetItemString(i, "cardexpire"));
						}
					}
					else
					{
						oleDbCommand1.Parameters.Add("@cardExpireDate", " ");
					}

					oleDbCommand1.Parameters.Add("@cardType", dw_listCard.GetItemDouble(i, "cardtype"));
					if (dw_listCard.IsItemNull(i, "cardmemo") || dw_listCard.GetItemString(i, "cardMemo") == "")
					{
						oleDbCommand1.Parameters.Add("@cardMemo", " ");
					}
					else
					{
						oleDbCommand1.Parameters.Add("@cardMemo", dw_listCard.GetItemString(i, "cardMemo"));
					}
					oleDbCommand1.Parameters.Add("@cardOrder", ll_order);
				}
				else if (dw_listCard.GetItemString(i, "row_status") == "U")
				{
					// Updates rewrite every editable column and set n_share to 'U'; thirteen
					// positional parameters follow the SET order and end with cardid for the
					// WHERE.
					ls_sql = " update ";
					ls_sql = ls_sql + "		cardTable ";
					ls_sql = ls_sql + "	set ";
					ls_sql = ls_sql + "		n_share = 'U', ";
					ls_sql = ls_sql + "		bankID = @bankID, ";
					ls_sql = ls_sql + "		cardNumber = @cardNumber, ";
					ls_sql = ls_sql + "		cardCompany = @cardCompany, ";
					ls_sql = ls_sql + "		cardCashFrom = @cardCashFrom, ";
					ls_sql = ls_sql + "		cardCashTo = @cardCashTo, ";
					ls_sql = ls_sql + "		cardDateFrom = @cardDateFrom, ";
					ls_sql = ls_sql + "		cardDateTo = @cardDateTo, ";
					ls_sql = ls_sql + "		cardPayDay = @cardPayDay, ";
					ls_sql = ls_sql + "		cardExpireDate = @cardExpireDate, ";
					ls_sql = ls_sql + "		cardType = @cardType, ";
					ls_sql = ls_sql + "		cardMemo = @cardMemo, ";
					ls_sql = ls_sql + "		cardStatus = @cardStatus ";
					ls_sql = ls_sql + "	where ";
					ls_sql = ls_sql + "		cardid = @cardid ";

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

					oleDbCommand1.Parameters.Add("@bankID", dw_listCard.GetItemDouble(i, "cardpaybank"));
					oleDbCommand1.Parameters.Add("@cardNumber", dw_listCard.GetItemString(i, "cardnumber"));
					oleDbCommand1.Parameters.Add("@cardCompany", dw_listCard.GetItemDouble(i, "cardcompany"));
					if (dw_listCard.GetItemDouble(i, "cardtype") > 1)
					{
						ls_date = dw_listCard.GetItemString(i, "cardcashfromddlb");
						if (dw_listCard.GetItemDouble(i, "cardcashfrom") < 10)
						{
							ls_date = ls_date + "0" + dw_listCard.GetItemDouble(i, "cardcashfrom").ToString();
						}
						else
						{
							ls_date = ls_date + dw_listCard.GetItemDouble(i, "cardcashfrom").ToString();
						}
					}
					else
					{
						ls_date = " ";
					}
					oleDbCommand1.Parameters.Add("@cardCashFrom", ls_date);

					if (dw_listCard.GetItemDouble(i, "cardtype") > 1)
					{
						ls_date = dw_listCard.GetItemString(i, "cardcashtoddlb");
						if (dw_listCard.GetItemDouble(i, "cardcashto") < 10)
						{
							ls_date = ls_date + "0" + dw_listCard.GetItemDouble(i, "cardcashto").ToString();
						}
						else
						{
							ls_date = ls_date + dw_listCard.GetItemDouble(i, "cardcashto").ToString();
						}
					}
					else
					{
						ls_date = " ";
					}
					oleDbCommand1.Parameters.Add("@cardCashTo", ls_date);

					if (dw_listCard.GetItemDouble(i, "cardtype") > 1)
					{
						ls_date = dw_listCard.GetItemString(i, "cardusefromddlb");
						if (dw_listCard.GetItemDouble(i, "cardusefrom") < 10)
						{
							ls_date = ls_date + "0" + dw_listCard.GetItemDouble(i, "cardusefrom").ToString();
						}
						else
						{
							ls_date = ls_date + dw_listCard.GetItemDouble(i, "cardusefrom").ToString();
						}
					}
					else
					{
						ls_date = " ";
					}
					oleDbCommand1.Parameters.Add("@cardDateFrom", ls_date);

					if (dw_listCard.GetItemDouble(i, "cardtype") > 1)
					{
						ls_date = dw_listCard.GetItemString(i, "cardusetoddlb");
						if (dw_listCard.GetItemDouble(i, "carduseto") < 10)
						{
							ls_date = ls_date + "0" + dw_listCard.GetItemDouble(i, "carduseto").ToString();
						}
						else
						{
							ls_date = ls_date + dw_listCard.GetItemDouble(i, "carduseto").ToString();
						}
					}
					else
					{
						ls_date = " ";
					}
					oleDbCommand1.Parameters.Add("@cardDateTo", ls_date);

					if (dw_listCard.GetItemDouble(i, "cardtype") > 1)
					{
						oleDbCommand1.Parameters.Add("@cardPayDay", dw_listCard.GetItemDouble(i, "cardpaydate"));
					}
					else
					{
						oleDbCommand1.Parameters.Add("@cardPayDay", -1);
					}

					if (dw_listCard.GetItemDouble(i, "cardtype") > 0)
					{
						oleDbCommand1.Parameters.Add("@cardExpireDate", dw_listCard.GetItemString(i, "cardexpire"));
					}
					else
					{
						oleDbCommand1.Parameters.Add("@cardExpireDate", " ");
					}

					oleDbCommand1.Parameters.Add("@cardType", dw_listCard.GetItemDouble(i, "cardtype"));
					if (dw_listCard.IsItemNull(i, "cardmemo") || dw_listCard.GetItemString(i, "cardMemo") == "")
					{
						oleDbCommand1.Parameters.Add("@cardMemo", " ");
					}
					else
					{
						oleDbCommand1.Parameters.Add("@cardMemo", dw_listCard.GetItemString(i, "cardMemo"));
					}
					oleDbCommand1.Parameters.Add("@cardStatus", dw_listCard.GetItemString(i, "cardStatus"));
					oleDbCommand1.Parameters.Add("cardid", dw_listCard.GetItemDouble(i, "cardid"));
				}

				if (dw_listCard.GetItemString(i, "row_status") != "N")
				{
					try
					{
						oleDbCommand1.ExecuteNonQuery();
					}
					catch (System.Exception e)
					{
						MessageBox.Show(e.Message);
					}
					oleDbCommand1.Dispose();
				}
			}

			oleDbConnection1.Close();

			// Reload before resetting statuses, as in saveRechargeDwList.
			readCard();

			for (i = 1; i < dw_listCard.RowCount + 1; i++)
			{
				dw_listCard.SetItemString(i, "row_status", "N");
			}

			ls_contents = "저장이 완료되었습니다.";
			MessageBox.Show(ls_contents, "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
		}
		#endregion

		#region saveCardListOrder()
		/// <summary>
		/// Writes only cardOrder, plus n_share = 'U', for rows marked 'U', then reloads so the grid
		/// re-sorts by the new order. The move handlers refuse to run while any row is 'I' or 'U',
		/// so the 'U' rows here are the ones they just changed. It touches no view-specific column,
		/// so it serves both views.
		/// </summary>
		private void saveCardListOrder()
		{
			string ls_sql;
			int i;

			dw_listCard.AcceptText();

			if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			for (i = 1; i < dw_listCard.RowCount + 1; i++)
			{
				// 'I' rows build no command here; the move handlers' guard keeps such rows out.
				if (dw_listCard.GetItemString(i, "row_status") == "I")
				{
				}
				else if (dw_listCard.GetItemString(i, "row_status") == "U")
				{
					ls_sql = " update ";
					ls_sql = ls_sql + "		cardTable ";
					ls_sql = ls_sql + "	set ";
					ls_sql = ls_sql + "		n_share = 'U', ";
					ls_sql = ls_sql + "		cardOrder = @cardOrder ";
					ls_sql = ls_sql + "	where ";
					ls_sql = ls_sql + "		cardID = @cardID ";

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@cardOrder", dw_listCard.GetItemDouble(i, "cardOrder"));
					oleDbCommand1.Parameters.Add("@cardID", dw_listCard.GetItemDouble(i, "cardID"));
				}

				if (dw_listCard.GetItemString(i, "row_status") != "N")
				{
					try
					{
						oleDbCommand1.ExecuteNonQuery();
					}
					catch (System.Exception e)
					{
						MessageBox.Show(e.Message);
					}
					oleDbCommand1.Dispose();
				}
			}

			oleDbConnection1.Close();

			readCard();
		}
		#endregion

		#region labelCardDetail_Click(object sender, System.EventArgs e)
		/// <summary>
		/// Opens the approval-detail window, modeless, for a saved card. The card id goes into the
		/// credit-card argument in the ordinary view and into the recharge argument in the recharge
		/// view, the other being 0; the name comes from cardMemo or cardName. A null or zero cardid
		/// marks a row not yet saved.
		/// </summary>
		private void labelCardDetail_Click(object sender, System.EventArgs e)
		{
			if (dw_listCard.CurrentRow < 1)
			{
				MessageBox.Show("승인 내역을 관리할 카드를 선택 또는 등록해주십시오.", "확인", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}

			if (dw_listCard.IsItemNull(dw_listCard.CurrentRow, "cardid"))
			{
				MessageBox.Show("카드 등록후 [저장] 버튼을 먼저 누르시고나서 [승인 내역]을 클릭해주십시오.", "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}

			if (dw_listCard.GetItemDouble(dw_listCard.CurrentRow, "cardid") == 0)
			{
				MessageBox.Show("카드 등록후 [저장] 버튼을 먼저 누르시고나서 [승인 내역]을 클릭해주십시오.", "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}

			int li_RechargeCard;
			int li_CreditCard;
			string ls_cardName;

			li_RechargeCard = 0;
			li_CreditCard = 0;
			ls_cardName = "";
			if (comboBoxCardType.SelectedIndex == 0)
			{
				li_CreditCard = Convert.ToInt32(dw_listCard.GetItemDouble(dw_listCard.CurrentRow, "cardid"));
				ls_cardName = dw_listCard.GetItemString(dw_listCard.CurrentRow, "cardMemo");
			}
			else
			{
				li_RechargeCard = Convert.ToInt32(dw_listCard.GetItemDouble(dw_listCard.CurrentRow, "cardid"));
				ls_cardName = dw_listCard.GetItemString(dw_listCard.CurrentRow, "cardName");
			}

			mideNix.FormAPCardDetail formCardDetail;
			formCardDetail = new mideNix.FormAPCardDetail(li_CreditCard, ls_cardName, li_RechargeCard);
			// Show returns at once, so the saveAndLoad event is how this list refreshes after the
			// detail window saves.
			formCardDetail.saveAndLoad += new EventHandler(readCardAndStatus);
			formCardDetail.Show();
		}

		/// <summary>
		/// Handler for the detail window's saveAndLoad event: records a change in ib_save and
		/// reloads the grid.
		/// </summary>
		public void readCardAndStatus(object sender, System.EventArgs e) {
			ib_save = true;

			readCard();
		}

		#endregion

		#region labelPayManager_Click(object sender, System.EventArgs e)
		/// <summary>
		/// In the ordinary view, opens the payment manager modally for a saved current card with
		/// today's date as yyyyMMdd and sets ib_save once it closes, whatever the dialog did. In
		/// the recharge view it opens the recharge-card manager and reloads only when that dialog
		/// reports a save.
		/// </summary>
		private void labelPayManager_Click(object sender, System.EventArgs e)
		{
			if (comboBoxCardType.SelectedIndex != 1)
			{
				if (dw_listCard.CurrentRow < 1)
				{
					MessageBox.Show("결제 관리하려는 카드를 선택 또는 등록해주십시오.", "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					return;
				}

				if (dw_listCard.GetItemString(dw_listCard.CurrentRow, "row_status") == "I")
				{
					MessageBox.Show("새로 추가한 카드를 우선 저장하셔야합니다.", "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					return;
				}

				int cardid;
				string date;
				mideNix.FormCardPayManager formCardPayManager;
				cardid = Convert.ToInt32(dw_listCard.GetItemDouble(dw_listCard.CurrentRow, "cardid"));

				// Year and month are joined unpadded first; a length of 5 means a one-digit month,
				// so the string is rebuilt with a zero. Example: month 3 gives yyyy3, rebuilt as
				// yyyy03, and the 7th then yields yyyy0307.
				date = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString();

				if (date.Length == 5)
				{
					date = System.DateTime.Now.Year.ToString() + "0" + System.DateTime.Now.Month.ToString();
				}

				if (System.DateTime.Now.Day >= 10)
				{
					date = date + System.DateTime.Now.Day.ToString();
				}
				else
				{
					date = date + "0" + System.DateTime.Now.Day.ToString();	
				}

				formCardPayManager = new mideNix.FormCardPayManager(cardid, date);
				formCardPayManager.ShowDialog();
				ib_save = true;
			}
			else
			{
				if (dw_listCard.CurrentRow < 1)
				{
					MessageBox.Show("결제 관리하려는 카드를 선택 또는 등록해주십시오.", "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					return;
				}

				if (dw_listCard.RowCount > 0)
				{
					mideNix.FormRechargeCardManager formRechargeCardManager;
					formRechargeCardManager = new mideNix.FormRechargeCardManager(Convert.ToInt32(dw_listCard.GetItemDouble(dw_listCard.CurrentRow, "cardid")));
					formRechargeCardManager.ShowDialog();

					if (formRechargeCardManager.checkSaved())
					{
						ib_save = true;
						readCard();
					}
				}
			}
		}
		#endregion

		#region labelRechargeManager_Click(object sender, System.EventArgs e)
		/// <summary>
		/// Opens the recharge manager modally for a saved current card (non-null, non-zero cardid),
		/// passing its name and id, and reloads only when that dialog reports a save. The button is
		/// visible only in the recharge view.
		/// </summary>
		private void labelRechargeManager_Click(object sender, System.EventArgs e)
		{
			if (dw_listCard.CurrentRow < 1)
			{
				MessageBox.Show("충전 관리하려는 카드를 선택 또는 등록해주십시오.", "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}

			if (dw_listCard.IsItemNull(dw_listCard.CurrentRow, "cardid"))
			{
				MessageBox.Show("충전 카드 등록후 [저장] 버튼을 먼저 누르시고나서 [충전관리]를 클릭해주십시오.", "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}

			if (dw_listCard.GetItemDouble(dw_listCard.CurrentRow, "cardid") == 0)
			{
				MessageBox.Show("충전 카드 등록후 [저장] 버튼을 먼저 누르시고나서 [충전관리]를 클릭해주십시오.", "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}

			mideNix.FormRechargeManager form = new mideNix.FormRechargeManager(dw_listCard.GetItemString(dw_listCard.CurrentRow, "cardName"), Convert.ToInt32(dw_listCard.GetItemDouble(dw_listCard.CurrentRow, "cardid")));
			form.ShowDialog();

			if (form.checkSaved())
			{
				ib_save = true;
				readCard();
			}
		}
		#endregion

		#region menuItemBankMoveTop_Click(object sender, System.EventArgs e)
		/// <summary>
		/// Moves the current card to the top by rotating cardOrder values: rows 1 to k-1 take the
		/// order of the row below them and row k takes row 1's old order, then the changes are
		/// written and reloaded. Example: orders 1,2,3,4 with row 3 current become 2,3,1,4, which
		/// the ordered reload shows as old row 3, old row 1, old row 2, row 4.
		/// </summary>
		private void menuItemBankMoveTop_Click(object sender, System.EventArgs e)
		{
			// 최상위로 이동

			double ld_count;

			if (dw_listCard.RowCount < 1)
			{
				return;
			}

			ld_count = dw_listCard.CurrentRow;

			if (ld_count < 1)
			{
				MessageBox.Show("이동하실 카드를 마우스 왼쪽 버튼으로 먼저 선택후\r\n\r\n마우스 오른쪽 버튼을 클릭하세요.", "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
				return;
			}

			if (ld_count == 1)
			{
				return;
			}

			if (dw_listCard.RowCount == 1)
			{
				return;
			}

			dw_listCard.AcceptText();

			// Reordering is written and reloaded at once, which would throw away other pending
			// edits, so it is refused while any row is 'I' or 'U'.
			if (dw_listCard.FindRow("row_status = 'I' or row_status = 'U'", 1, dw_listCard.RowCount) > 0)
			{
				MessageBox.Show("카드 정보를 우선 저장해주십시오.", "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
				return;
			}

			double order;
			double newOrder;

			// Row 1's order is kept as the value the moved row receives.
			newOrder = 1;
			order = dw_listCard.GetItemDouble(Convert.ToInt32(newOrder), "cardOrder");

			// Runs top down so each row reads the order of the row below before that row is
			// overwritten on the next pass.
			for (int i = 1; i < ld_count; i++)
			{
				dw_listCard.SetItemDouble(i, "cardOrder", dw_listCard.GetItemDouble(i + 1, "cardOrder"));
				dw_listCard.SetItemString(i, "row_status", "U");
			}

			dw_listCard.SetItemDouble(Convert.ToInt32(ld_count), "cardOrder", order);
			dw_listCard.SetItemString(Convert.ToInt32(ld_count), "row_status", "U");

			if (dw_listCard.CurrentRow > 0)
			{
				dw_listCard.SelectRow(dw_listCard.CurrentRow, false);
			}

			// The highlight is cleared because saveCardListOrder reloads and readCard selects row
			// 1 afresh.
			saveCardListOrder();
		}
		#endregion

		#region menuItemBankMoveUp_Click(object sender, System.EventArgs e)
		/// <summary>
		/// Swaps cardOrder between the current row and the one above, marks both 'U' and writes
		/// them. Example: row 3 with order 7 and row 2 with order 5 end with 5 and 7, so the reload
		/// lists that card one place higher.
		/// </summary>
		private void menuItemBankMoveUp_Click(object sender, System.EventArgs e)
		{
			// 위로 이동

			double ld_count;

			if (dw_listCard.RowCount < 1)
			{
				return;
			}

			ld_count = dw_listCard.CurrentRow;

			if (ld_count < 1)
			{
				MessageBox.Show("이동하실 카드를 마우스 왼쪽 버튼으로 먼저 선택후\r\n\r\n마우스 오른쪽 버튼을 클릭하세요.", "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
				return;
			}

			if (ld_count == 1)
			{
				return;
			}

			if (dw_listCard.RowCount == 1)
			{
				return;
			}

			dw_listCard.AcceptText();

			if (dw_listCard.FindRow("row_status = 'I' or row_status = 'U'", 1, dw_listCard.RowCount) > 0)
			{
				MessageBox.Show("카드 정보를 우선 저장해주십시오.", "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
				return;
			}

			double order;
			double newOrder;

			newOrder = ld_count - 1;
			order = dw_listCard.GetItemDouble(Convert.ToInt32(ld_count), "cardOrder");

			dw_listCard.SetItemDouble(Convert.ToInt32(ld_count), "cardOrder", dw_listCard.GetItemDouble(Convert.ToInt32(newOrder), "cardOrder"));
			dw_listCard.SetItemDouble(Convert.ToInt32(newOrder), "cardOrder", order);

			dw_listCard.SetItemString(Convert.ToInt32(ld_count), "row_status", "U");
			dw_listCard.SetItemString(Convert.ToInt32(newOrder), "row_status", "U");

			if (dw_listCard.CurrentRow > 0)
			{
				dw_listCard.SelectRow(dw_listCard.CurrentRow, false);
			}

			saveCardListOrder();
		}
		#endregion

		#region menuItemBankMoveDown_Click(object sender, System.EventArgs e)
		/// <summary>
		/// Mirror of the move-up handler: swaps cardOrder with the next row and returns silently
		/// when the current row is already last.
		/// </summary>
		private void menuItemBankMoveDown_Click(object sender, System.EventArgs e)
		{
			// 아래로 이동


			double ld_count;

			if (dw_listCard.RowCount < 1)
			{
				return;
			}

			ld_count = dw_listCard.CurrentRow;

			if (ld_count < 1)
			{
				MessageBox.Show("이동하실 카드를 마우스 왼쪽 버튼으로 먼저 선택후\r\n\r\n마우스 오른쪽 버튼을 클릭하세요.", "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
				return;
			}

			if (ld_count == dw_listCard.RowCount)
			{
				return;
			}

			if (dw_listCard.RowCount == 1)
			{
				return;
			}

			dw_listCard.AcceptText();

			if (dw_listCard.FindRow("row_status = 'I' or row_status = 'U'", 1, dw_listCard.RowCount) > 0)
			{
				MessageBox.Show("카드 정보를 우선 저장해주십시오.", "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
				return;
			}

			double order;
			double newOrder;

			newOrder = ld_count + 1;
			order = dw_listCard.GetItemDouble(Convert.ToInt32(ld_count), "cardOrder");

			dw_listCard.SetItemDouble(Convert.ToInt32(ld_count), "cardOrder", dw_listCard.GetItemDouble(Convert.ToInt32(newOrder), "cardOrder"));
			dw_listCard.SetItemDouble(Convert.ToInt32(newOrder), "cardOrder", order);

			dw_listCard.SetItemString(Convert.ToInt32(ld_count), "row_status", "U");
			dw_listCard.SetItemString(Convert.ToInt32(newOrder), "row_status", "U");

			if (dw_listCard.CurrentRow > 0)
			{
				dw_listCard.SelectRow(dw_listCard.CurrentRow, false);
			}

			saveCardListOrder();
		}
		#endregion

		#region menuItemBankMoveBottom_Click(object sender, System.EventArgs e)
		/// <summary>
		/// Moves the current card to the bottom: each row below it takes the order of the row
		/// above, and the current row takes the last row's old order. Example: orders 1,2,3,4 with
		/// row 2 current become 1,4,2,3, so the reload lists row 1, old row 3, old row 4, old row
		/// 2.
		/// </summary>
		private void menuItemBankMoveBottom_Click(object sender, System.EventArgs e)
		{
			// 최하위로 이동

			double ld_count;

			if (dw_listCard.RowCount < 1)
			{
				return;
			}

			ld_count = dw_listCard.CurrentRow;

			if (ld_count < 1)
			{
				MessageBox.Show("이동하실 카드를 마우스 왼쪽 버튼으로 먼저 선택후\r\n\r\n마우스 오른쪽 버튼을 클릭하세요.", "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
				return;
			}

			if (ld_count == dw_listCard.RowCount)
			{
				return;
			}

			if (dw_listCard.RowCount == 1)
			{
				return;
			}

			dw_listCard.AcceptText();

			if (dw_listCard.FindRow("row_status = 'I' or row_status = 'U'", 1, dw_listCard.RowCount) > 0)
			{
				MessageBox.Show("카드 정보를 우선 저장해주십시오.", "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
				return;
			}

			double order;
			double newOrder;

			newOrder = dw_listCard.RowCount;
			order = dw_listCard.GetItemDouble(Convert.ToInt32(newOrder), "cardOrder");

			// Runs bottom up so each row copies its upper neighbour's order before that neighbour
			// is overwritten.
			for (int i = Convert.ToInt32(newOrder); i > ld_count; i--)
			{
				dw_listCard.SetItemDouble(i, "cardOrder", dw_listCard.GetItemDouble(i - 1, "cardOrder"));
				dw_listCard.SetItemString(i, "row_status", "U");
			}
			dw_listCard.SetItemDouble(Convert.ToInt32(ld_count), "cardOrder", order);
			dw_listCard.SetItemString(Convert.ToInt32(ld_count), "row_status", "U");

			if (dw_listCard.CurrentRow > 0)
			{
				dw_listCard.SelectRow(dw_listCard.CurrentRow, false);
			}

			saveCardListOrder();
		}
		#endregion

		#region 카드 수정시 - dw_listCard_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		/// <summary>
		/// Reacts to a cell edit before it is committed. In the ordinary view a company change
		/// clears the pay schedule and rebuilds the pay-day list, a bank or pay-day change on a row
		/// already marked 'U' shows notices, and a pay-day change is range-checked and fills the
		/// four period fields from cardPayInformation. Edits that reach the end mark the row 'U'
		/// unless it is an 'I' row.
		/// </summary>
		private void dw_listCard_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			if (comboBoxCardType.SelectedIndex == 0)
			{
				if (e.ColumnName == "cardcompany")
				{
					// The schedule depends on the company, since pay days and periods come from
					// that company's cardPayInformation rows.
					dw_listCard.SetItemNull(e.RowNumber, "cardpaydate");
					dw_listCard.SetItemNull(e.RowNumber, "cardcashfromddlb");
					dw_listCard.SetItemNull(e.RowNumber, "cardcashtoddlb");
					dw_listCard.SetItemNull(e.RowNumber, "cardusefromddlb");
					dw_listCard.SetItemNull(e.RowNumber, "cardusetoddlb");
					dw_listCard.SetItemNull(e.RowNumber, "cardcashfrom");
					dw_listCard.SetItemNull(e.RowNumber, "cardcashto");
					dw_listCard.SetItemNull(e.RowNumber, "cardusefrom");
					dw_listCard.SetItemNull(e.RowNumber, "carduseto");

					// e.Data holds the new company value as text, not yet in the row, so it is
					// passed directly instead of being read back from the grid.
					makePayDay(e.Data);
				}

				if (e.ColumnName == "cardpaybank")
				{
					if (dw_listCard.GetItemString(dw_listCard.CurrentRow, "row_status") == "U")
					{
						MessageBox.Show("기존의 저장된 카드의 결제 은행의 정보 변경을 요청하셨습니다.\r\n\r\n결제 은행을 변경하시고 저장하시면 다음 가계 내역부터 해당 카드는" +
							"\r\n변경하신 은행으로 바로 반영됩니다." +
							"\r\n\r\n은행을 변경하시게되면 카드사 그리고 상황에 따라 결제 관련 " +
							"\r\n카드 금액의 실제 결제와 관련해서는 꼭 카드사에 결제 관련을 확인하시고" +
							"\r\n유리트의 카드와 통장 관련 정보를 꼭 확인해주시기 바랍니다." +
							"\r\n\r\n카드사별로 처리가 틀리오니 결제 은행을 바꾸게되면 결제 관련해서" +
							"\r\n어떻게되는지 카드사에 꼭 확인하시기 바랍니다.", "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					}
				}

				if (e.ColumnName == "cardpaydate")
				{
					if (dw_listCard.GetItemString(dw_listCard.CurrentRow, "row_status") == "U")
					{
						MessageBox.Show("기존에 저장된 카드의 결제일의 변경을 요청하셨습니다.\r\n\r\n카드 결제일 변경과 관련해서 결제금과 결제금 납부 일의 실제 " +
							"\r\n변동 범위는 카드사마다 상황에 따라 적용이 틀립니다.\r\n\r\n결제일을 새로 설정하시면, 새로 설정하신후부터의 자료는 " +
							"\r\n해당 결제일에 맞춰서 설정이 되는데, 실제 카드사의 결제금과 " +
							"\r\n결제일은 직접 카드사에 확인하신후에 유리트에서의 카드 내역을" +
							"\r\n확인후 필요에 따라 직접 재설정해주셔야합니다.\r\n\r\n카드 내역은 유리트 가계부 검색의 상세 검색을 이용하시면" +
							"\r\n편하게 검색하실 수 있습니다." +
							"\r\n\r\n\r\n\r\n카드 결제일을 변경하신후 저장하시면, 저장후 자료부터 해당 결제일로" +
							"\r\n적용이 되고, 결제금의 계산도 바로 반영이 됩니다." +
							"\r\n\r\n정확한 자료를 위해서는 카드사에서 결제일과 결제금 관련 확인을 꼭 하신후에" +
							"\r\n유리트의 내역을 확인해주시기 바랍니다.", "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);

						MessageBox.Show("결제일을 변경후 오른쪽의 [결제 관리] 버튼을 누르셔서\r\n\r\n기존의 결제 은행의 결제 일자와 금액을 정정해주시기 바랍니다.", "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					}

					if (dw_listCard.IsItemNull(e.RowNumber, "cardcompany"))
					{
						MessageBox.Show("카드 회사를 우선 선택해주십시오.", "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						dw_listCard.SetColumn("cardcompany");
						return;
					}

					string ls_date;
					long ld_day;
					// e.Data is the typed text; a non-numeric value makes Convert.ToInt32 throw.
					ld_day = Convert.ToInt32(e.Data);

					// Rejecting the change keeps the old value in the cell and returns before the
					// row is marked 'U'.
					if (ld_day < 1 || ld_day > 28)
					{
						MessageBox.Show("결제일은 1~28 사이의 숫자를 입력하셔야합니다.\r\n\r\n확인후 다시 입력해주십시오.", "알림", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						dw_listCard.SetColumn("cardpaydate");
						e.Action = ItemChangedAction.Reject;
						return;
					}

					OleDbDataReader oleDbDataReader1;

					oleDbConnection2.Open();

					ls_date = " select ";
					ls_date = ls_date + "		cardCashFrom, cardCashTo, cardUseFrom, cardUseTo ";
					ls_date = ls_date + "	from ";
					ls_date = ls_date + "		cardPayInformation ";
					ls_date = ls_date + "	where ";
					// The company comes from the row and the day from e.Data; if no schedule row
					// matches, the loop body never runs and the period fields keep their current
					// values.
					ls_date = ls_date + "		cardCompany = " + dw_listCard.GetItemDouble(e.RowNumber, "cardcompany").ToString();
					ls_date = ls_date + "		and payDay = " + e.Data;

					oleDbCommand1 = new OleDbCommand(ls_date, oleDbConnection2);
					oleDbDataReader1 = oleDbCommand1.ExecuteReader();

					while (oleDbDataReader1.Read())
					{
						// Each stored string is a one-character code plus a two-digit day, split
						// the same way readCard splits cardTable's copies.
						dw_listCard.SetItemString(e.RowNumber, "cardcashfromddlb", oleDbDataReader1.GetString(0).Substring(0, 1));
						dw_listCard.SetItemString(e.RowNumber, "cardcashtoddlb", oleDbDataReader1.GetString(1).Substring(0, 1));
						dw_listCard.SetItemString(e.RowNumber, "cardusefromddlb", oleDbDataReader1.GetString(2).Substring(0, 1));
						dw_listCard.SetItemString(e.RowNumber, "cardusetoddlb", oleDbDataReader1.GetString(3).Substring(0, 1));
						dw_listCard.SetItemDouble(e.RowNumber, "cardcashfrom", Convert.ToInt32(oleDbDataReader1.GetString(0).Substring(1, 2)));
						dw_listCard.SetItemDouble(e.RowNumber, "cardcashto", Convert.ToInt32(oleDbDataReader1.GetString(1).Substring(1, 2)));
						dw_listCard.SetItemDouble(e.RowNumber, "cardusefrom", Convert.ToInt32(oleDbDataReader1.GetString(2).Substring(1, 2)));
						dw_listCard.SetItemDouble(e.RowNumber, "carduseto", Convert.ToInt32(oleDbDataReader1.GetString(3).Substring(1, 2)));
					}

					oleDbDataReader1.Close();
					oleDbCommand1.Dispose();

					oleDbConnection2.Close();
				}
				if (dw_listCard.GetItemString(dw_listCard.CurrentRow, "row_status") != "I")
				{
					dw_listCard.SetItemString(dw_listCard.CurrentRow, "row_status", "U");
				}
			}
			else
			{
				if (dw_listCard.GetItemString(dw_listCard.CurrentRow, "row_status") != "I")
				{
					dw_listCard.SetItemString(dw_listCard.CurrentRow, "row_status", "U");
				}
			}
		}
		#endregion

		#region makePayDay(string as_company)
		/// <summary>
		/// Rebuilds the pay-day dropdown from cardPayInformation for one company, in ascending
		/// payDay order, and makes its first entry current. as_company must parse as a number;
		/// callers pass a grid value or e.Data.
		/// </summary>
		private void makePayDay(string as_company)
		{
			Sybase.DataWindow.DataWindowChild dwc_temp;
			string ls_date;
			int ll_row;
			bool ls_open = false;

			OleDbDataReader oleDbDataReader1;

			dwc_temp = dw_listCard.GetChild("cardpaydate");
			// Opens the second connection only if it is closed, but closes it at the end either
			// way.
			if (oleDbConnection2.State == System.Data.ConnectionState.Closed)
			{
				ls_open = true;
			}

			if (ls_open)
			{
				oleDbConnection2.Open();
			}

			ls_date = " select ";
			ls_date = ls_date + "		payDay ";
			ls_date = ls_date + "	from ";
			ls_date = ls_date + "		cardPayInformation ";
			ls_date = ls_date + "	where ";
			ls_date = ls_date + "		cardCompany = @cardCompany ";
			ls_date = ls_date + "	order by ";
			ls_date = ls_date + "		payDay asc ";

			oleDbCommand1 = new OleDbCommand(ls_date, oleDbConnection2);
			oleDbCommand1.Parameters.Add("@cardCompany", Convert.ToDouble(as_company));
			oleDbDataReader1 = oleDbCommand1.ExecuteReader();

			dwc_temp.Reset();

			while (oleDbDataReader1.Read())
			{
				ll_row = dwc_temp.InsertRow(0);
				dwc_temp.SetItemDouble(ll_row, "day", oleDbDataReader1.GetInt32(0));
			}

			if (dwc_temp.RowCount > 0)
			{
				dwc_temp.SetRow(1);
			}

			oleDbDataReader1.Close();
			oleDbCommand1.Dispose();

			oleDbConnection2.Close();
			dw_listCard.AcceptText();
			dw_listCard.Refresh();
		}
		#endregion

		#region dw_listCard_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
		private void dw_listCard_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
		{
		}

		/// <summary>
		/// Moves the highlight with the focus: clears the old row's highlight when its number is
		/// within the grid and highlights the new row. While readCard fills the grid, ib_retrieve
		/// makes this return at once.
		/// </summary>
		private void dw_listCard_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{

			if (ib_retrieve)
			{
				return;
			}

			if (dw_listCard.RowCount > 0)
			{
				if (e.CurrentRowNumber > 0 && e.CurrentRowNumber < (dw_listCard.RowCount + 1))
				{
					dw_listCard.SelectRow(e.CurrentRowNumber, false);
				}
			}
			if (e.NewRowNumber > 0)
			{
				dw_listCard.SelectRow(e.NewRowNumber, true);
			}
		}
		#endregion

	}
}
