using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Sybase.DataWindow;

namespace mideNix
{
    /// <summary>
    /// Asset screen for bank accounts and cards. Both lists are filled by hand from OleDb readers,
    /// not by DataWindow retrieval, and each row carries a "row_status" flag: "I" means inserted on
    /// screen and not yet saved, "U" means edited, "N" means saved. Every save path branches on
    /// that flag.
    /// </summary>
    public class uc_allProperty : UserControl
    {
        public uc_allProperty()
        {
            InitializeComponent();

            // 데이터베이스 연결 준비
            String ls_temp = Application.StartupPath;

            // The account and transaction tables live in one Access file next to the executable.
            // Every query on this screen except the issuer billing-day lookups goes through this
            // connection.
            this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;" +
                                                     "Data Source=\"" + ls_temp + "\\lanrerelData.mdb\";" +
                                                     "Mode=Share Deny None;Jet OLEDB:Engine Type=5;" +
                                                     "Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;" +
                                                     "Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";

            // The issuer billing-day table (cardPayInformation) lives in a separate Access file
            // with its own connection. Only makePayDay and the pay-day handler in
            // dw_listCard_ItemChanged open it.
            this.oleDbConnection2.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;" +
                                                     "Data Source=\"" + ls_temp + "\\soldaNixdInformation.mdb\";" +
                                                     "Mode=Share Deny None;Jet OLEDB:Engine Type=5;" +
                                                     "Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;" +
                                                     "Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER; Jet OLEDB:Global Bulk Transactions=1";

            // The DataWindow library is resolved from the startup folder at run time. This
            // replaces the absolute path the designer writes into InitializeComponent.
            this.dw_listBank.LibraryList = ls_temp + "\\yuritdw.pbl";
            this.dw_listCard.LibraryList = ls_temp + "\\yuritdw.pbl";

            this.dw_listBank.DataWindowObject = "dw_ap_banklist";
            this.dw_listCard.DataWindowObject = "dw_ap_cardlist";

            this.dw_listBank.SetRedrawOn();
            this.dw_listCard.SetRedrawOn();
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(uc_allProperty));
            this.dw_listCard = new Sybase.DataWindow.DataWindowControl();
            this.contextMenu2 = new System.Windows.Forms.ContextMenu();
            this.menuItemCardMoveTop = new System.Windows.Forms.MenuItem();
            this.menuItemCardMoveUp = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItemCardMoveDown = new System.Windows.Forms.MenuItem();
            this.menuItemCardMoveBottom = new System.Windows.Forms.MenuItem();
            this.dw_listBank = new Sybase.DataWindow.DataWindowControl();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItemBankMoveTop = new System.Windows.Forms.MenuItem();
            this.menuItemBankMoveUp = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItemBankMoveDown = new System.Windows.Forms.MenuItem();
            this.menuItemBankMoveBottom = new System.Windows.Forms.MenuItem();
            this.labelCardTitle = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBoxBg = new System.Windows.Forms.PictureBox();
            this.labelBankAdd = new System.Windows.Forms.Label();
            this.labelBankDelete = new System.Windows.Forms.Label();
            this.labelBankSave = new System.Windows.Forms.Label();
            this.labelCardAdd = new System.Windows.Forms.Label();
            this.labelCardSave = new System.Windows.Forms.Label();
            this.labelCardDelete = new System.Windows.Forms.Label();
            this.labelRechargeManager = new System.Windows.Forms.Label();
            this.labelPayManager = new System.Windows.Forms.Label();
            this.radioButtonCardY = new System.Windows.Forms.RadioButton();
            this.radioButtonCardN = new System.Windows.Forms.RadioButton();
            this.labelBankDetail = new System.Windows.Forms.Label();
            this.labelCardDetail = new System.Windows.Forms.Label();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButtonBankN = new System.Windows.Forms.RadioButton();
            this.radioButtonBankY = new System.Windows.Forms.RadioButton();
            this.labelPrint = new System.Windows.Forms.Label();
            this.comboBoxCardType = new System.Windows.Forms.ComboBox();
            this.comboBoxBankType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dw_listCard
            // 
            this.dw_listCard.ContextMenu = this.contextMenu2;
            this.dw_listCard.DataWindowObject = "dw_ap_cardlist";
            this.dw_listCard.LibraryList = "D:\\Project\\유리트 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
            this.dw_listCard.Location = new System.Drawing.Point(9, 325);
            this.dw_listCard.Name = "dw_listCard";
            this.dw_listCard.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.HorizontalAndVertical;
            this.dw_listCard.Size = new System.Drawing.Size(801, 217);
            this.dw_listCard.TabIndex = 77;
            this.dw_listCard.Text = "dataWindowControl2";
            this.dw_listCard.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_listCard_ItemFocusChanged);
            this.dw_listCard.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_listCard_RowFocusChanging);
            this.dw_listCard.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_listCard_ItemChanged);
            // 
            // contextMenu2
            // 
            this.contextMenu2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemCardMoveTop,
            this.menuItemCardMoveUp,
            this.menuItem3,
            this.menuItemCardMoveDown,
            this.menuItemCardMoveBottom});
            // 
            // menuItemCardMoveTop
            // 
            this.menuItemCardMoveTop.Index = 0;
            this.menuItemCardMoveTop.Text = "최상위로 이동";
            this.menuItemCardMoveTop.Click += new System.EventHandler(this.menuItemCardMoveTop_Click);
            // 
            // menuItemCardMoveUp
            // 
            this.menuItemCardMoveUp.Index = 1;
            this.menuItemCardMoveUp.Text = "위로 이동";
            this.menuItemCardMoveUp.Click += new System.EventHandler(this.menuItemCardMoveUp_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 2;
            this.menuItem3.Text = "-";
            // 
            // menuItemCardMoveDown
            // 
            this.menuItemCardMoveDown.Index = 3;
            this.menuItemCardMoveDown.Text = "아래로 이동";
            this.menuItemCardMoveDown.Click += new System.EventHandler(this.menuItemCardMoveDown_Click);
            // 
            // menuItemCardMoveBottom
            // 
            this.menuItemCardMoveBottom.Index = 4;
            this.menuItemCardMoveBottom.Text = "최하위로 이동";
            this.menuItemCardMoveBottom.Click += new System.EventHandler(this.menuItemCardMoveBottom_Click);
            // 
            // dw_listBank
            // 
            this.dw_listBank.ContextMenu = this.contextMenu1;
            this.dw_listBank.DataWindowObject = "dw_ap_banklist";
            this.dw_listBank.LibraryList = "D:\\Project\\유리트 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
            this.dw_listBank.Location = new System.Drawing.Point(9, 61);
            this.dw_listBank.Name = "dw_listBank";
            this.dw_listBank.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.HorizontalAndVertical;
            this.dw_listBank.Size = new System.Drawing.Size(801, 229);
            this.dw_listBank.TabIndex = 76;
            this.dw_listBank.Text = "dataWindowControl1";
            this.dw_listBank.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_listBank_ItemFocusChanged);
            this.dw_listBank.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_listBank_RowFocusChanging);
            this.dw_listBank.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_listBank_ItemChanged);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemBankMoveTop,
            this.menuItemBankMoveUp,
            this.menuItem5,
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
            // menuItem5
            // 
            this.menuItem5.Index = 2;
            this.menuItem5.Text = "-";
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
            // labelCardTitle
            // 
            this.labelCardTitle.BackColor = System.Drawing.Color.White;
            this.labelCardTitle.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelCardTitle.Location = new System.Drawing.Point(13, 303);
            this.labelCardTitle.Name = "labelCardTitle";
            this.labelCardTitle.Size = new System.Drawing.Size(81, 14);
            this.labelCardTitle.TabIndex = 72;
            this.labelCardTitle.Text = "▶ 카드 목록 (직불/체크/신용 카드)";
            this.labelCardTitle.Click += new System.EventHandler(this.label4_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label1.Location = new System.Drawing.Point(13, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 14);
            this.label1.TabIndex = 71;
            this.label1.Text = "▶ 통장 목록";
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
            // labelBankAdd
            // 
            this.labelBankAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelBankAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelBankAdd.Image")));
            this.labelBankAdd.Location = new System.Drawing.Point(565, 36);
            this.labelBankAdd.Name = "labelBankAdd";
            this.labelBankAdd.Size = new System.Drawing.Size(76, 20);
            this.labelBankAdd.TabIndex = 85;
            this.labelBankAdd.Text = "통장 등록";
            this.labelBankAdd.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelBankAdd.Click += new System.EventHandler(this.labelBankAdd_Click);
            // 
            // labelBankDelete
            // 
            this.labelBankDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelBankDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelBankDelete.Image")));
            this.labelBankDelete.Location = new System.Drawing.Point(644, 36);
            this.labelBankDelete.Name = "labelBankDelete";
            this.labelBankDelete.Size = new System.Drawing.Size(76, 20);
            this.labelBankDelete.TabIndex = 86;
            this.labelBankDelete.Text = "통장 삭제";
            this.labelBankDelete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelBankDelete.Click += new System.EventHandler(this.labelBankDelete_Click);
            // 
            // labelBankSave
            // 
            this.labelBankSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelBankSave.Image = ((System.Drawing.Image)(resources.GetObject("labelBankSave.Image")));
            this.labelBankSave.Location = new System.Drawing.Point(723, 36);
            this.labelBankSave.Name = "labelBankSave";
            this.labelBankSave.Size = new System.Drawing.Size(76, 20);
            this.labelBankSave.TabIndex = 87;
            this.labelBankSave.Text = "저   장";
            this.labelBankSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelBankSave.Click += new System.EventHandler(this.labelBankSave_Click);
            // 
            // labelCardAdd
            // 
            this.labelCardAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelCardAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelCardAdd.Image")));
            this.labelCardAdd.Location = new System.Drawing.Point(565, 299);
            this.labelCardAdd.Name = "labelCardAdd";
            this.labelCardAdd.Size = new System.Drawing.Size(76, 20);
            this.labelCardAdd.TabIndex = 88;
            this.labelCardAdd.Text = "카드 등록";
            this.labelCardAdd.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelCardAdd.Click += new System.EventHandler(this.labelCardAdd_Click);
            // 
            // labelCardSave
            // 
            this.labelCardSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelCardSave.Image = ((System.Drawing.Image)(resources.GetObject("labelCardSave.Image")));
            this.labelCardSave.Location = new System.Drawing.Point(723, 299);
            this.labelCardSave.Name = "labelCardSave";
            this.labelCardSave.Size = new System.Drawing.Size(76, 20);
            this.labelCardSave.TabIndex = 89;
            this.labelCardSave.Text = "저   장";
            this.labelCardSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelCardSave.Click += new System.EventHandler(this.labelCardSave_Click);
            // 
            // labelCardDelete
            // 
            this.labelCardDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelCardDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelCardDelete.Image")));
            this.labelCardDelete.Location = new System.Drawing.Point(644, 299);
            this.labelCardDelete.Name = "labelCardDelete";
            this.labelCardDelete.Size = new System.Drawing.Size(76, 20);
            this.labelCardDelete.TabIndex = 90;
            this.labelCardDelete.Text = "카드 삭제";
            this.labelCardDelete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelCardDelete.Click += new System.EventHandler(this.labelCardDelete_Click);
            // 
            // labelRechargeManager
            // 
            this.labelRechargeManager.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelRechargeManager.Image = ((System.Drawing.Image)(resources.GetObject("labelRechargeManager.Image")));
            this.labelRechargeManager.Location = new System.Drawing.Point(475, 299);
            this.labelRechargeManager.Name = "labelRechargeManager";
            this.labelRechargeManager.Size = new System.Drawing.Size(76, 20);
            this.labelRechargeManager.TabIndex = 91;
            this.labelRechargeManager.Text = "충전 관리";
            this.labelRechargeManager.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelRechargeManager.Visible = false;
            this.labelRechargeManager.Click += new System.EventHandler(this.labelRechargeManager_Click);
            // 
            // labelPayManager
            // 
            this.labelPayManager.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelPayManager.Image = ((System.Drawing.Image)(resources.GetObject("labelPayManager.Image")));
            this.labelPayManager.Location = new System.Drawing.Point(397, 299);
            this.labelPayManager.Name = "labelPayManager";
            this.labelPayManager.Size = new System.Drawing.Size(76, 20);
            this.labelPayManager.TabIndex = 92;
            this.labelPayManager.Text = "결제 관리";
            this.labelPayManager.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelPayManager.Click += new System.EventHandler(this.labelPayManager_Click);
            // 
            // radioButtonCardY
            // 
            this.radioButtonCardY.BackColor = System.Drawing.Color.White;
            this.radioButtonCardY.Checked = true;
            this.radioButtonCardY.Location = new System.Drawing.Point(176, 299);
            this.radioButtonCardY.Name = "radioButtonCardY";
            this.radioButtonCardY.Size = new System.Drawing.Size(61, 23);
            this.radioButtonCardY.TabIndex = 93;
            this.radioButtonCardY.TabStop = true;
            this.radioButtonCardY.Text = "사용중";
            this.radioButtonCardY.CheckedChanged += new System.EventHandler(this.radioButtonCardY_CheckedChanged);
            // 
            // radioButtonCardN
            // 
            this.radioButtonCardN.BackColor = System.Drawing.Color.White;
            this.radioButtonCardN.Location = new System.Drawing.Point(240, 299);
            this.radioButtonCardN.Name = "radioButtonCardN";
            this.radioButtonCardN.Size = new System.Drawing.Size(48, 23);
            this.radioButtonCardN.TabIndex = 94;
            this.radioButtonCardN.Text = "해지";
            this.radioButtonCardN.CheckedChanged += new System.EventHandler(this.radioButtonCardN_CheckedChanged);
            // 
            // labelBankDetail
            // 
            this.labelBankDetail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelBankDetail.Image = ((System.Drawing.Image)(resources.GetObject("labelBankDetail.Image")));
            this.labelBankDetail.Location = new System.Drawing.Point(397, 36);
            this.labelBankDetail.Name = "labelBankDetail";
            this.labelBankDetail.Size = new System.Drawing.Size(76, 20);
            this.labelBankDetail.TabIndex = 95;
            this.labelBankDetail.Text = "입출금 관리";
            this.labelBankDetail.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelBankDetail.Click += new System.EventHandler(this.labelBankDetail_Click);
            // 
            // labelCardDetail
            // 
            this.labelCardDetail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelCardDetail.Image = ((System.Drawing.Image)(resources.GetObject("labelCardDetail.Image")));
            this.labelCardDetail.Location = new System.Drawing.Point(318, 299);
            this.labelCardDetail.Name = "labelCardDetail";
            this.labelCardDetail.Size = new System.Drawing.Size(76, 20);
            this.labelCardDetail.TabIndex = 96;
            this.labelCardDetail.Text = "승인 내역";
            this.labelCardDetail.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelCardDetail.Click += new System.EventHandler(this.labelCardDetail_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.radioButtonBankN);
            this.panel1.Controls.Add(this.radioButtonBankY);
            this.panel1.Location = new System.Drawing.Point(167, 31);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(148, 27);
            this.panel1.TabIndex = 98;
            // 
            // radioButtonBankN
            // 
            this.radioButtonBankN.Location = new System.Drawing.Point(74, 5);
            this.radioButtonBankN.Name = "radioButtonBankN";
            this.radioButtonBankN.Size = new System.Drawing.Size(92, 24);
            this.radioButtonBankN.TabIndex = 1;
            this.radioButtonBankN.Text = "해지/만기";
            // 
            // radioButtonBankY
            // 
            this.radioButtonBankY.Checked = true;
            this.radioButtonBankY.Location = new System.Drawing.Point(9, 5);
            this.radioButtonBankY.Name = "radioButtonBankY";
            this.radioButtonBankY.Size = new System.Drawing.Size(61, 24);
            this.radioButtonBankY.TabIndex = 0;
            this.radioButtonBankY.TabStop = true;
            this.radioButtonBankY.Text = "사용중";
            this.radioButtonBankY.CheckedChanged += new System.EventHandler(this.radioButtonBankY_CheckedChanged);
            // 
            // labelPrint
            // 
            this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
            this.labelPrint.Location = new System.Drawing.Point(475, 36);
            this.labelPrint.Name = "labelPrint";
            this.labelPrint.Size = new System.Drawing.Size(76, 20);
            this.labelPrint.TabIndex = 99;
            this.labelPrint.Text = "목록 출력";
            this.labelPrint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
            // 
            // comboBoxCardType
            // 
            this.comboBoxCardType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCardType.Items.AddRange(new object[] {
            "일반카드",
            "충전카드"});
            this.comboBoxCardType.Location = new System.Drawing.Point(97, 299);
            this.comboBoxCardType.Name = "comboBoxCardType";
            this.comboBoxCardType.Size = new System.Drawing.Size(74, 20);
            this.comboBoxCardType.TabIndex = 100;
            this.comboBoxCardType.SelectedIndexChanged += new System.EventHandler(this.comboBoxCardType_SelectedIndexChanged);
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
            this.comboBoxBankType.Location = new System.Drawing.Point(97, 37);
            this.comboBoxBankType.Name = "comboBoxBankType";
            this.comboBoxBankType.Size = new System.Drawing.Size(74, 20);
            this.comboBoxBankType.TabIndex = 101;
            this.comboBoxBankType.SelectedIndexChanged += new System.EventHandler(this.comboBoxBankType_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.DimGray;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(10, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(800, 23);
            this.label2.TabIndex = 102;
            this.label2.Text = "통장과 카드의 출력 순서를 조정하시려면, 해당 통장/카드를 선택 후 마우스 오른쪽 버튼을 클릭하시면 순서 조정 메뉴가 나옵니다.";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // uc_allProperty
            // 
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxBankType);
            this.Controls.Add(this.comboBoxCardType);
            this.Controls.Add(this.labelPrint);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelCardDetail);
            this.Controls.Add(this.labelBankDetail);
            this.Controls.Add(this.radioButtonCardN);
            this.Controls.Add(this.radioButtonCardY);
            this.Controls.Add(this.labelPayManager);
            this.Controls.Add(this.labelRechargeManager);
            this.Controls.Add(this.labelCardDelete);
            this.Controls.Add(this.labelCardSave);
            this.Controls.Add(this.labelCardAdd);
            this.Controls.Add(this.labelBankSave);
            this.Controls.Add(this.labelBankDelete);
            this.Controls.Add(this.labelBankAdd);
            this.Controls.Add(this.dw_listCard);
            this.Controls.Add(this.dw_listBank);
            this.Controls.Add(this.labelCardTitle);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBoxBg);
            this.Name = "uc_allProperty";
            this.Size = new System.Drawing.Size(820, 550);
            this.Load += new System.EventHandler(this.uc_allProperty_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        
        #endregion

        private Sybase.DataWindow.DataWindowControl dw_listBank;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBoxBg;
        private Sybase.DataWindow.DataWindowControl dw_listCard;
        private System.Windows.Forms.Label labelBankAdd;
        private System.Windows.Forms.Label labelBankDelete;
        private System.Windows.Forms.Label labelBankSave;
        private System.Windows.Forms.Label labelCardAdd;
        private System.Windows.Forms.Label labelCardSave;
        private System.Windows.Forms.Label labelCardDelete;
        private System.Windows.Forms.Label labelRechargeManager;
        private System.Windows.Forms.Label labelPayManager;
        private System.Windows.Forms.Label labelCardTitle;
        private System.Windows.Forms.Label labelBankDetail;
        private System.Windows.Forms.Label labelCardDetail;

        private OleDbConnection oleDbConnection1;
        private OleDbCommand oleDbCommand1;

        /// <summary>
        /// Set while rows are being loaded into a list. The row-focus handlers and
        /// dw_listBank_ItemChanged return early while it is true, so that loading rows does not
        /// mark them as edited or move the selection.
        /// </summary>
        private Boolean ib_retrieve;

        /// <summary>
        /// Number of active, visible accounts loaded into the card list's pay-bank dropdown.
        /// dw_listCard_ItemFocusChanged uses it to warn when there is no account to choose.
        /// </summary>
        private int ii_bankCount = 0;
        private OleDbConnection oleDbConnection2;
        private OleDbCommand oleDbCommand2;
        private Panel panel1;
        private RadioButton radioButtonBankY;
        private RadioButton radioButtonBankN;
        private Label labelPrint;
        private ContextMenu contextMenu1;
        private MenuItem menuItem5;
        private MenuItem menuItemBankMoveTop;
        private MenuItem menuItemBankMoveUp;
        private MenuItem menuItemBankMoveDown;
        private MenuItem menuItemBankMoveBottom;
        private ContextMenu contextMenu2;
        private MenuItem menuItemCardMoveTop;
        private MenuItem menuItemCardMoveUp;
        private MenuItem menuItem3;
        private MenuItem menuItemCardMoveDown;
        private MenuItem menuItemCardMoveBottom;
        private RadioButton radioButtonCardY;
        private RadioButton radioButtonCardN;
        private ComboBox comboBoxCardType;
        private ComboBox comboBoxBankType;
        private Label label2;
        private System.ComponentModel.Container components;

        private void label4_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns an account's balance as of a month, built from its bankDetail rows: rows with
        /// bankType 1 add their amount and every other type subtracts it. as_toDate is "yyyyMM".
        /// For the current month the cutoff is today; for any other month it is the end of that
        /// month.
        /// </summary>
        private long getRemainedMoney(int ai_bank, String as_toDate)
        {
            string ls_sql;
            long li_remained = 0;

            oleDbConnection1.Open();

            // Builds the current month as "yyyyMM" with a two-digit month, so it can be compared
            // with as_toDate as text.
            string ls_nowDate = DateTime.Now.Year.ToString();
            if(DateTime.Now.Month < 10)
            {
                ls_nowDate = ls_nowDate + "0" + DateTime.Now.Month.ToString();
            }
            else
            {
                ls_nowDate = ls_nowDate + DateTime.Now.Month.ToString();
            }

            // For the current month the cutoff day is today, for example "20240315" on the 15th of
            // March 2024. Later rows in the same month are then left out of the balance.
            if(as_toDate == ls_nowDate)
            {
                if(DateTime.Now.Day < 10)
                {
                    as_toDate = as_toDate + "0" + DateTime.Now.Day.ToString();
                }
                else
                {
                    as_toDate = as_toDate + DateTime.Now.Day.ToString();
                }
            }
            else
            {
                // For any other month, day "32" is appended, for example "20240232". It sorts
                // after every real day of that month when compared as text, so the whole month is
                // included.
                as_toDate = as_toDate + "32";
            }

            li_remained = 0;

            ls_sql = " select ";
            ls_sql = ls_sql + "		bankMoney, bankType ";
            ls_sql = ls_sql + "	from ";
            ls_sql = ls_sql + "		bankDetail ";
            ls_sql = ls_sql + "	where ";
            ls_sql = ls_sql + "		bankID = " + ai_bank.ToString();
            // bankDate ("yyyyMM") and bankDateDay ("dd") are concatenated and compared as text.
            // The comparison only works because both parts are fixed-width and zero-padded.
            ls_sql = ls_sql + "		and bankDate+bankDateDay between '00000000' and '" + as_toDate + "'";
            ls_sql = ls_sql + "	order by bankDate+bankDateDay asc";

            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
            OleDbDataReader reader = oleDbCommand1.ExecuteReader();
            while(reader.Read())
            {
                // bankType 1 counts as money in and every other type as money out. saveBankList
                // writes its opening-balance and balance-adjustment rows with type 1, so those
                // amounts are added here.
                if(reader.GetInt32(1) == 1)
                {
                    li_remained = li_remained + reader.GetInt32(0);
                }
                else
                {
                    li_remained = li_remained - reader.GetInt32(0);
                }
            }
            reader.Close();

            oleDbCommand1.Dispose();

            oleDbConnection1.Close();

            return li_remained;
        }


        /// <summary>
        /// Fills the card list's "cardpaybank" dropdown with the active, visible accounts in
        /// display order, and counts them into ii_bankCount. The child is only used by the
        /// dw_ap_cardlist layout, which is why callers invoke this only when the card type combo is
        /// at index 0.
        /// </summary>
        private void loadBankList()
        {
            DataWindowChild childPayBank = dw_listCard.GetChild("cardpaybank");

            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }

            try
            {
                string ls_sql;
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

                OleDbDataReader reader = oleDbCommand1.ExecuteReader();

                int li_row;
                childPayBank.Reset();
                ii_bankCount = 0;
                while (reader.Read())
                {
                    ii_bankCount = ii_bankCount + 1;
                    // InsertRow(0) appends after the last row, so the dropdown keeps the bankOrder
                    // order returned by the query.
                    li_row = childPayBank.InsertRow(0);
                    childPayBank.SetItemDouble(li_row, "bankID", reader.GetInt32(0));
                    childPayBank.SetItemString(li_row, "bankName", reader.GetString(1));
                }

                if (childPayBank.RowCount > 0)
                {
                    childPayBank.SetRow(1);
                }

                reader.Close();

                oleDbCommand1.Dispose();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "[카드관리 MSG_01]");
            }

            // The connection is closed even after an error, because the catch only shows a
            // message.
            oleDbConnection1.Close();

            dw_listCard.AcceptText();
            dw_listCard.Refresh();
        }


        /// <summary>
        /// Reloads the card list for the selected type and status. Index 0 loads ordinary cards
        /// (cardType below 9). Any other index loads prepaid cards (cardType 9), and for each of
        /// those it computes the balance, average recharge, total spent and recharge count from
        /// noteDetail.
        /// </summary>
        private void readCard()
        {
            string ls_sql;
            Int32 li_row = 0;
            OleDbDataReader reader;

            if (comboBoxCardType.SelectedIndex == 0)
            {
                double ld_value;
                if (oleDbConnection1.State == ConnectionState.Closed)
                {
                    oleDbConnection1.Open();
                }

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
                    reader = oleDbCommand1.ExecuteReader();

                    ib_retrieve = true;
                    dw_listCard.Reset();
                    while (reader.Read())
                    {
                        li_row = dw_listCard.InsertRow(0);

                        dw_listCard.SetItemDouble(li_row, "cardid", reader.GetInt32(0));
                        // "o_bank" keeps the pay-bank as it was loaded. dw_listCard_ItemChanged
                        // needs that original value to move existing transactions when the
                        // pay-bank changes.
                        dw_listCard.SetItemDouble(li_row, "cardpaybank", reader.GetInt32(1));
                        dw_listCard.SetItemDouble(li_row, "o_bank", reader.GetInt32(1));
                        dw_listCard.SetItemString(li_row, "cardnumber", reader.GetString(3));
                        dw_listCard.SetItemDouble(li_row, "cardcompany", reader.GetInt32(4));

                        // The four period columns are stored as a one-character type code followed
                        // by a two-digit day; saveCardList writes them in that form. A blank
                        // cardCashFrom means the card has no billing periods, and the substrings
                        // are skipped, because Substring(1, 2) would throw on a one-character
                        // value.
                        if (reader.GetString(5).Trim() != "")
                        {
                            dw_listCard.SetItemString(li_row, "cardcashfromddlb", reader.GetString(5).Substring(0, 1));
                            dw_listCard.SetItemString(li_row, "cardcashtoddlb", reader.GetString(6).Substring(0, 1));
                            dw_listCard.SetItemString(li_row, "cardusefromddlb", reader.GetString(7).Substring(0, 1));
                            dw_listCard.SetItemString(li_row, "cardusetoddlb", reader.GetString(8).Substring(0, 1));

                            dw_listCard.SetItemDouble(li_row, "cardcashfrom", Convert.ToInt32(reader.GetString(5).Substring(1, 2)));
                            dw_listCard.SetItemDouble(li_row, "cardcashto", Convert.ToInt32(reader.GetString(6).Substring(1, 2)));
                            dw_listCard.SetItemDouble(li_row, "cardusefrom", Convert.ToInt32(reader.GetString(7).Substring(1, 2)));
                            dw_listCard.SetItemDouble(li_row, "carduseto", Convert.ToInt32(reader.GetString(8).Substring(1, 2)));
                        }

                        dw_listCard.SetItemDouble(li_row, "cardpaydate", Convert.ToInt32(reader.GetString(9)));
                        dw_listCard.SetItemString(li_row, "cardexpire", reader.GetString(10));
                        dw_listCard.SetItemDouble(li_row, "cardtype", reader.GetInt32(11));
                        dw_listCard.SetItemString(li_row, "cardmemo", reader.GetString(12));
                        dw_listCard.SetItemDouble(li_row, "cardOrder", reader.GetInt32(13));
                        dw_listCard.SetItemString(li_row, "cardStatus", reader.GetString(14));
                    }

                    reader.Close();
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
                ib_retrieve = false;

                oleDbCommand1.Dispose();
                oleDbConnection1.Close();

                if (dw_listCard.RowCount > 0)
                {
                    dw_listCard.SelectRow(dw_listCard.CurrentRow, false);
                    dw_listCard.SetRow(1);
                    dw_listCard.SelectRow(1, true);

                    // Loads the billing-day dropdown for the first row's issuer, so the pay-day
                    // column of the selected row shows valid choices right away.
                    ld_value = dw_listCard.GetItemDouble(1, "cardcompany");
                    makePayDay(ld_value.ToString());
                }

                // The pay-bank dropdown is rebuilt after every ordinary-card load because
                // dw_listCard.Reset cleared it.
                loadBankList();
            }
            else
            {

                if (oleDbConnection1.State == ConnectionState.Closed)
                {
                    oleDbConnection1.Open();
                }

                // Prepaid cards reuse the cardTable columns under other meanings. cardMemo holds
                // the display name, cardName holds the issuer text, and cardCompany holds the
                // stored base amount. saveRechargeDwList writes them back with the same mapping,
                // so both places must change together.
                ls_sql = " select ";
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
                    reader = oleDbCommand1.ExecuteReader();

                    ib_retrieve = true;
                    dw_listCard.Reset();
                    while (reader.Read())
                    {
                        li_row = dw_listCard.InsertRow(0);

                        dw_listCard.SetItemDouble(li_row, "cardid", reader.GetInt32(0));
                        dw_listCard.SetItemString(li_row, "cardname", reader.GetString(1));
                        dw_listCard.SetItemString(li_row, "cardcompany", reader.GetString(3));
                        dw_listCard.SetItemDouble(li_row, "remainedmoney", reader.GetInt32(2));
                        // "o_remainedmoney" keeps the stored base amount. saveRechargeDwList needs
                        // it after "remainedmoney" has been overwritten with the computed balance.
                        dw_listCard.SetItemDouble(li_row, "o_remainedmoney", reader.GetInt32(2));
                        dw_listCard.SetItemDouble(li_row, "cardorder", reader.GetInt32(4));
                        dw_listCard.SetItemString(li_row, "cardStatus", reader.GetString(5));
                    }

                    reader.Close();
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
                ib_retrieve = false;

                oleDbCommand1.Dispose();
                //------------------------------------------------


                int li_balance;
                int li_rechargeCount;
                int li_average;
                li_balance = 0;
                li_rechargeCount = 0;
                li_average = 0;

                ls_sql = " select ";
                ls_sql = ls_sql + "		treeID ";
                ls_sql = ls_sql + " from ";
                ls_sql = ls_sql + "		treeTable ";
                ls_sql = ls_sql + "	where ";
                ls_sql = ls_sql + "		treeName = '자산 설정'";
                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                // The node that marks recharge and balance-setting entries is looked up by its
                // tree name. ExecuteScalar returns null when the name is missing, and the ToString
                // call then throws, because there is no try block here.
                Int32 li_treeID = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
                oleDbCommand1.Dispose();

                for (int i = 1; i < dw_listCard.RowCount + 1; i++)
                {
                    li_rechargeCount = 0;
                    li_average = 0;

                    // The balance is computed as base − S1 + S2 − T. Start from −base, add S1 (sum
                    // of entries with cardid < 0), negate, add S2 (entries with cardid > 0), and
                    // finally subtract T (spending on other nodes). Example: base 10000, S1
                    // −30000, S2 0, T 5000 gives −10000 − 30000 = −40000, negated to 40000, plus
                    // 0, minus 5000 = 35000.
                    li_balance = -Convert.ToInt32(dw_listCard.GetItemDouble(i, "remainedmoney"));

                    ls_sql = " select ";
                    ls_sql = ls_sql + "		sum (noteValue), count(noteValue) ";
                    ls_sql = ls_sql + " from ";
                    ls_sql = ls_sql + "		noteDetail ";
                    ls_sql = ls_sql + "	where ";
                    ls_sql = ls_sql + "		payid = " + dw_listCard.GetItemDouble(i, "cardid").ToString();
                    ls_sql = ls_sql + "		and nodeid = " + li_treeID.ToString();
                    ls_sql = ls_sql + "		and cardid < 0 ";
                    oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                    reader = oleDbCommand1.ExecuteReader();
                    while (reader.Read())
                    {
                        if (!reader.HasRows) break;

                        // A sum over no rows comes back as DBNull, which prints as an empty
                        // string. Skipping it leaves the running balance unchanged and the row
                        // count at zero, so no division by zero happens.
                        if (reader.GetValue(0).ToString().Trim() != "")
                        {
                            li_balance += Convert.ToInt32(reader.GetDouble(0));

                            li_rechargeCount = reader.GetInt32(1);
                            // The average recharge is first the negated mean of the cardid < 0
                            // entries. A non-empty cardid > 0 sum then averages its own mean with
                            // that value. Example: a first mean of 20000 and a second mean of
                            // 10000 give (10000 + 20000) / 2 = 15000.
                            li_average = -(Convert.ToInt32(reader.GetDouble(0) / Convert.ToDouble(li_rechargeCount)));
                        }
                    }
                    // The negation has to happen between the two sums; moving it changes which
                    // group is subtracted.
                    li_balance = -li_balance;
                    reader.Close();
                    oleDbCommand1.Dispose();

                    ls_sql = " select ";
                    ls_sql = ls_sql + "		sum (noteValue), count(noteValue) ";
                    ls_sql = ls_sql + " from ";
                    ls_sql = ls_sql + "		noteDetail ";
                    ls_sql = ls_sql + "	where ";
                    ls_sql = ls_sql + "		payid = " + dw_listCard.GetItemDouble(i, "cardid").ToString();
                    ls_sql = ls_sql + "		and nodeid = " + li_treeID.ToString();
                    ls_sql = ls_sql + "		and cardid > 0 ";
                    oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                    reader = oleDbCommand1.ExecuteReader();
                    while (reader.Read())
                    {
                        if (!reader.HasRows) break;

                        if (reader.GetValue(0).ToString().Trim() != "")
                        {
                            li_balance += Convert.ToInt32(reader.GetDouble(0));

                            li_rechargeCount = reader.GetInt32(1);
                            li_average = (Convert.ToInt32(reader.GetDouble(0) / Convert.ToDouble(li_rechargeCount)) + li_average) / 2;
                        }
                    }
                    reader.Close();
                    oleDbCommand1.Dispose();

                    dw_listCard.SetItemDouble(i, "averagerecharge", li_average);

                    ls_sql = " select ";
                    ls_sql = ls_sql + "		sum (noteValue)  ";
                    ls_sql = ls_sql + " from ";
                    ls_sql = ls_sql + "		noteDetail ";
                    ls_sql = ls_sql + "	where ";
                    ls_sql = ls_sql + "		cardid = " + dw_listCard.GetItemDouble(i, "cardid").ToString();
                    ls_sql = ls_sql + "		and nodeid <> " + li_treeID.ToString();
                    oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

                    string ls_temp = "";
                    try
                    {
                        // Sum of spending from this card on every node other than the recharge
                        // node. A failed query or an empty sum counts as 0.
                        ls_temp = oleDbCommand1.ExecuteScalar().ToString();
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                        ls_temp = "0";
                    }

                    oleDbCommand1.Dispose();
                    if (ls_temp.Trim() == "") ls_temp = "0";

                    dw_listCard.SetItemDouble(i, "totaloutput", Convert.ToInt32(ls_temp));
                    dw_listCard.SetItemDouble(i, "remainedmoney", li_balance - Convert.ToInt32(ls_temp));
                    // "o_remainedmoney2" keeps the computed balance as displayed.
                    // saveRechargeDwList uses the difference between it and the edited
                    // "remainedmoney" to move the stored base amount.
                    dw_listCard.SetItemDouble(i, "o_remainedmoney2", li_balance - Convert.ToInt32(ls_temp));

                    ls_sql = " select ";
                    ls_sql = ls_sql + "		count(noteValue) ";
                    ls_sql = ls_sql + " from ";
                    ls_sql = ls_sql + "		noteDetail ";
                    ls_sql = ls_sql + "	where ";
                    ls_sql = ls_sql + "		payid = " + dw_listCard.GetItemDouble(i, "cardid").ToString();
                    ls_sql = ls_sql + "		and nodeid = " + li_treeID.ToString();
                    oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

                    ls_temp = "0";
                    try
                    {
                        ls_temp = oleDbCommand1.ExecuteScalar().ToString().Trim();
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                        ls_temp = "0";
                    }

                    oleDbCommand1.Dispose();

                    dw_listCard.SetItemDouble(i, "chargecount", Convert.ToDouble(ls_temp));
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


        /// <summary>
        /// Refills the card list's "cardpaydate" dropdown with the billing days defined for one
        /// issuer, read from the second database. as_company is placed straight into the SQL as a
        /// number.
        /// </summary>
        private void makePayDay(string as_company)
        {
            DataWindowChild childDay;
            string ls_sql;
            int li_row;

            bool lb_connect = false;

            childDay = dw_listCard.GetChild("cardpaydate");
            if (oleDbConnection2.State == ConnectionState.Closed)
            {
                lb_connect = true;
            }

            // The connection is opened only when it was closed. It is closed at the end in every
            // case, so a caller cannot rely on it staying open.
            if (lb_connect)
            {
                oleDbConnection2.Open();
            }

            ls_sql = " select ";
            ls_sql = ls_sql + "		payDay ";
            ls_sql = ls_sql + "	from ";
            ls_sql = ls_sql + "		cardPayInformation ";
            ls_sql = ls_sql + "	where ";
            ls_sql = ls_sql + "		cardCompany = " + as_company;
            ls_sql = ls_sql + "	order by ";
            ls_sql = ls_sql + "		payDay asc ";
            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);

            OleDbDataReader reader = oleDbCommand1.ExecuteReader();

            childDay.Reset();
            while (reader.Read())
            {
                li_row = childDay.InsertRow(0);
                childDay.SetItemDouble(li_row, "day", reader.GetInt32(0));
            }

            if (childDay.RowCount > 0)
            {
                childDay.SetRow(1);
            }

            reader.Close();

            oleDbCommand1.Dispose();

            oleDbConnection2.Close();

            dw_listCard.AcceptText();
            dw_listCard.Refresh();
        }



        /// <summary>
        /// Reloads the account list for the chosen status and account type. The stored bankMoney is
        /// then replaced by the balance computed from bankDetail up to today, and o_bankMoney is
        /// set to the same value, so a later edit of the balance shows up as a difference between
        /// the two.
        /// </summary>
        private void readBank()
        {
            string ls_sql;
            ls_sql = " select ";
            ls_sql = ls_sql + "		bankID, bankName, bankAccountNumber, bankMoney, bankMemo, accountType, bankOrder, bankDate, bankStatus ";
            ls_sql = ls_sql + "	from ";
            ls_sql = ls_sql + "		bankTable ";
            ls_sql = ls_sql + " where ";
            ls_sql = ls_sql + "		bankVisible = 1 ";

            if (radioButtonBankY.Checked)
            {
                ls_sql = ls_sql + "		and bankStatus = 'Y' ";
            }
            else
            {
                ls_sql = ls_sql + "		and bankStatus = 'N' ";
            }

            // Combo index 0 ("all accounts") adds no filter. Indexes 1 to 4 map to accountType 0
            // to 3, so the combo item order must stay in line with these values.
            if (comboBoxBankType.SelectedIndex == 1)
            {
                ls_sql = ls_sql + "		and accountType = 0 ";
            }
            else if (comboBoxBankType.SelectedIndex == 2)
            {
                ls_sql = ls_sql + "		and accountType = 1 ";
            }
            else if (comboBoxBankType.SelectedIndex == 3)
            {
                ls_sql = ls_sql + "		and accountType = 2 ";
            }
            else if (comboBoxBankType.SelectedIndex == 4)
            {
                ls_sql = ls_sql + "		and accountType = 3 ";
            }

            ls_sql = ls_sql + " order by ";
            ls_sql = ls_sql + "		bankOrder asc ";

            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }

            String as_toDate;
            int li_row, li_scan;
            Int64 li_remained;
            try
            {
                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                OleDbDataReader reader = oleDbCommand1.ExecuteReader();

                ib_retrieve = true;
                dw_listBank.Reset();
                // Redraw is switched off because the balance loop below rewrites two cells per row
                // after the load. It is switched back on only after that loop.
                dw_listBank.SetRedrawOff();
                while (reader.Read())
                {
                    li_row = dw_listBank.InsertRow(0);
                    dw_listBank.SetItemDouble(li_row, "bankID", reader.GetInt32(0));
                    dw_listBank.SetItemString(li_row, "bankName", reader.GetString(1));
                    dw_listBank.SetItemString(li_row, "bankAccountNumber", reader.GetString(2));
                    dw_listBank.SetItemDouble(li_row, "bankMoney", reader.GetInt32(3));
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
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            oleDbConnection1.Close();

            as_toDate = DateTime.Now.Year.ToString();
            if (DateTime.Now.Month < 10)
            {
                as_toDate = as_toDate + "0" + DateTime.Now.Month.ToString();
            }
            else
            {
                as_toDate = as_toDate + DateTime.Now.Month.ToString();
            }

            for (li_scan = 1; li_scan < dw_listBank.RowCount + 1; li_scan++)
            {
                // One query per row. The balance is always taken up to today, because as_toDate is
                // the current month.
                li_remained = getRemainedMoney(Convert.ToInt32(dw_listBank.GetItemDouble(li_scan, "bankID")), as_toDate);

                dw_listBank.SetItemDouble(li_scan, "bankMoney", Convert.ToDouble(li_remained));
                dw_listBank.SetItemDouble(li_scan, "o_bankMoney", Convert.ToDouble(li_remained));
            }

            dw_listBank.SetRedrawOn();
            dw_listBank.Refresh();

            if (dw_listBank.RowCount > 0)
            {
                dw_listBank.SetRow(1);
                dw_listBank.SelectRow(1, true);
            }
        }

        private void readRecharge()
        {

        }

        /// <summary>
        /// Entry point for the parent screen. It does nothing until both type combos have a
        /// selection, which happens only after uc_allProperty_Load has run.
        /// </summary>
        public void readDw()
        {
            if (comboBoxBankType.SelectedIndex < 0) return;
            if (comboBoxCardType.SelectedIndex < 0) return;
            readBank();
            readCard();
        }

        private void uc_allProperty_Load(object sender, EventArgs e)
        {
            // Setting these indexes raises SelectedIndexChanged, and that handler performs the
            // first load of each list.
            comboBoxBankType.SelectedIndex = 0;
            comboBoxCardType.SelectedIndex = 0;
        }

        private void labelBankAdd_Click(object sender, EventArgs e)
        {
            Int32 ll_row;

            FormShowHelpMemo win = new FormShowHelpMemo(1);
            if (win.getRead())
            {
                win.ShowDialog();
            }

            // SetColumn on an empty list is skipped. An empty list is reset so the insert below
            // starts from a clean buffer.
            if (dw_listBank.RowCount > 0) dw_listBank.SetColumn("bankName");
            if (dw_listBank.RowCount == 0) dw_listBank.Reset();


            int li_current;
            try
            {
                li_current = dw_listBank.CurrentRow;

                // New accounts are placed at the top of the list and flagged "I". Their bankID
                // stays unset until saveBankList inserts them.
                ll_row = dw_listBank.InsertRow(1);

                dw_listBank.SetItemString(ll_row, "row_status", "I");

                dw_listBank.SelectRow(li_current, false);
                dw_listBank.SelectRow(ll_row, true);
                dw_listBank.SetRow(ll_row);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Keeps the highlight on the row that has focus. It does nothing while a load is in
        /// progress, because rows are still being added then.
        /// </summary>
        private void dw_listBank_RowFocusChanging(object sender, RowFocusChangingEventArgs e)
        {
            if (ib_retrieve) return;

            // The old row number is checked against RowCount because a row that was just deleted
            // can still be reported as the current row.
            if (dw_listBank.RowCount > 0 && e.CurrentRowNumber > 0 && e.CurrentRowNumber < dw_listBank.RowCount + 1)
            {
                dw_listBank.SelectRow(e.CurrentRowNumber, false);
            }

            if (e.NewRowNumber > 0) dw_listBank.SelectRow(e.NewRowNumber, true);
        }
     

        private void dw_listCard_RowFocusChanging(object sender, RowFocusChangingEventArgs e)
        {
            if (ib_retrieve) return;

            if (dw_listCard.RowCount > 0 && e.CurrentRowNumber > 0 && e.CurrentRowNumber < dw_listCard.RowCount + 1)
            {
                dw_listCard.SelectRow(e.CurrentRowNumber, false);
            }

            if (e.NewRowNumber > 0) dw_listCard.SelectRow(e.NewRowNumber, true);
        }

        /// <summary>
        /// A row that was never saved is only removed from the list. A saved account is
        /// soft-deleted instead: bankVisible is set to 0, the name gets a prefix, and the ID is
        /// logged in deletedNoteID. Its transactions stay in bankDetail.
        /// </summary>
        private void labelBankDelete_Click(object sender, EventArgs e)
        {
            string ls_sql;

            if (dw_listBank.CurrentRow < 1)
            {
                MessageBox.Show("삭제할 통장을 선택해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (MessageBox.Show("정말로 삭제하시겠습니까 ?", "유리트", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            if (dw_listBank.GetItemString(dw_listBank.CurrentRow, "row_status") == "I")
            {
                dw_listBank.DeleteRow(dw_listBank.CurrentRow);
                return;
            }

            if (MessageBox.Show("통장은 삭제되어도 거래 내역은 남습니다.\r\n\r\n거래 내역까지 삭제하시려면 [아니오] 를 클릭후 [입출금 관리] 를 클릭하여 거래 내역을 우선 삭제해주십시오.\r\n\r\n정말로 통장을 삭제하시겠습니까 ?", "유리트", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            OleDbDataReader reader;
            string ls_errors = "";
            int li_error;

            // 카드
            ls_sql = " select ";
            ls_sql = ls_sql + "		cardID, cardMemo ";
            ls_sql = ls_sql + "	from ";
            ls_sql = ls_sql + "		cardTable ";
            ls_sql = ls_sql + "	where ";
            ls_sql = ls_sql + "		bankid = " + dw_listBank.GetItemDouble(dw_listBank.CurrentRow, "bankid").ToString();
            ls_sql = ls_sql + "		and cardVisible > 0 ";
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }
            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
            reader = oleDbCommand1.ExecuteReader();
            ls_errors = "";
            li_error = 0;
            while (reader.Read())
            {
                if (li_error > 0)
                {
                    ls_errors = ls_errors + ", ";
                }

                li_error = li_error + 1;
                ls_errors = ls_errors + reader.GetString(1);
            }

            reader.Close();
            oleDbCommand1.Dispose();

            if (li_error > 0)
            {
                MessageBox.Show("해당 은행은 '" + ls_errors + "' 카드에서\r\n현재 결제 은행으로 지정되어 있어서 삭제할 수 없습니다.\r\n\r\n카드 설정 사항과 은행을 확인후 삭제하십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                oleDbConnection1.Close();
                return;
            }

            // 고정지출
            ls_sql = " select ";
            ls_sql = ls_sql + "		fixedID, noteMemo ";
            ls_sql = ls_sql + "	from ";
            ls_sql = ls_sql + "		fixedOutput ";
            ls_sql = ls_sql + "	where ";
            ls_sql = ls_sql + "		bankid = " + dw_listBank.GetItemDouble(dw_listBank.CurrentRow, "bankid").ToString();
            ls_sql = ls_sql + "		or t_bankid = " + dw_listBank.GetItemDouble(dw_listBank.CurrentRow, "bankid").ToString();

            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
            reader = oleDbCommand1.ExecuteReader();
            ls_errors = "";
            li_error = 0;
            while (reader.Read())
            {
                if (li_error > 0)
                {
                    ls_errors = ls_errors + ", ";
                }

                li_error = li_error + 1;
                ls_errors = ls_errors + reader.GetString(1);
            }

            reader.Close();
            oleDbCommand1.Dispose();

            if (li_error > 0)
            {
                MessageBox.Show("해당 은행은 [고정 지출 관리] 의 '" + ls_errors + "' 에서\r\n출금 또는 입금 은행으로 지정되어 있어서 삭제할 수 없습니다.\r\n\r\n[고정 지출 관리] 에서 은행을 확인후 삭제하십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                oleDbConnection1.Close();
                return;
            }

            // 실제 거래 내역 행수
            ls_sql = " select ";
            ls_sql = ls_sql + "		count (bankid) ";
            ls_sql = ls_sql + "	from ";
            ls_sql = ls_sql + "		noteDetail ";
            ls_sql = ls_sql + " where ";
            ls_sql = ls_sql + "		bankid = " + dw_listBank.GetItemDouble(dw_listBank.CurrentRow, "bankid").ToString();
            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
            try
            {
                Int32 li_count = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            oleDbCommand1.Dispose();

            // 삭제
            ls_sql = " update ";
            ls_sql = ls_sql + "		bankTable ";
            ls_sql = ls_sql + "	set ";
            ls_sql = ls_sql + "		bankVisible = 0, ";
            // The deleted account keeps its row. Its name gets the "[삭제]" prefix, which separates
            // it from a new account that is later given the same name.
            ls_sql = ls_sql + "		bankName = @bankName ";
            ls_sql = ls_sql + "	where ";
            ls_sql = ls_sql + "		bankid = " + dw_listBank.GetItemDouble(dw_listBank.CurrentRow, "bankid").ToString();
            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
            oleDbCommand1.Parameters.Add("@bankName", "[삭제]" + dw_listBank.GetItemString(dw_listBank.CurrentRow, "bankname"));
            oleDbCommand1.ExecuteNonQuery();
            oleDbCommand1.Dispose();

            // 삭제된 통장 입력
            ls_sql = " insert into deletedNoteID ";
            ls_sql = ls_sql + "		(noteID, chk) ";
            ls_sql = ls_sql + "	values ";
            ls_sql = ls_sql + "		(" + dw_listBank.GetItemDouble(dw_listBank.CurrentRow, "bankid").ToString() + ", 'bankTable') ";
            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
            oleDbCommand1.ExecuteNonQuery();
            oleDbCommand1.Dispose();

            oleDbConnection1.Close();

            // The row is discarded without going to the delete buffer. It is already marked hidden
            // in the database, so a later save must not delete the table row.
            dw_listBank.RowsDiscard(dw_listBank.CurrentRow, dw_listBank.CurrentRow, DataBuffer.Primary);
            ((uc_main)(this.Parent)).setStatus();
            MessageBox.Show("선택하신 통장이 삭제되었습니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);


            // 통장 목록 읽기
            if (comboBoxCardType.SelectedIndex == 0)
            {
                loadBankList();
            }
        }

        /// <summary>
        /// Returns true when a bank name already belongs to an account in the opposite status group
        /// from the one on screen. Names inside the on-screen list are compared in saveBankList
        /// instead. ai_id 0 means a new account; otherwise that account is excluded from the count.
        /// </summary>
        private Boolean isExistBankName(String as_name, Int32 ai_id)
        {
            Boolean lb_connect = false;
            Boolean lb_exist = false;
            Int32 ll_count = 0;
            String ls_sql = "";

            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                lb_connect = true;
            }

            // The connection is opened only when it was closed, and closed again only in that
            // case, so a caller that already holds it open keeps it open.
            if (lb_connect) oleDbConnection1.Open();

            ls_sql = " select ";
            ls_sql = ls_sql + "		count(*) ";
            ls_sql = ls_sql + "	from ";
            ls_sql = ls_sql + "		bankTable ";
            ls_sql = ls_sql + "	where ";
            // Apostrophes are stripped before the name is embedded in the SQL, so a name
            // containing ' is compared without it.
            ls_sql = ls_sql + "		bankName = '" + as_name.Trim().Replace("'", "") + "'";

            if (radioButtonBankY.Checked)
            {
                ls_sql = ls_sql + "		and bankStatus = 'N' ";
            }
            else
            {
                ls_sql = ls_sql + "		and bankStatus = 'Y' ";
            }

            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
            ll_count = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
            oleDbCommand1.Dispose();

            if (ai_id == 0)
            {
                if (ll_count > 0)
                {
                    lb_exist = true;
                }
            }
            else
            {
                ls_sql = " select ";
                ls_sql = ls_sql + "		count(*) ";
                ls_sql = ls_sql + "	from ";
                ls_sql = ls_sql + "		bankTable ";
                ls_sql = ls_sql + "	where ";
                ls_sql = ls_sql + "		bankName = '" + as_name.Trim().Replace("'", "") + "'";
                ls_sql = ls_sql + "		and bankid <> " + ai_id.ToString();

                if (radioButtonBankY.Checked)
                {
                    ls_sql = ls_sql + "		and bankStatus = 'N' ";
                }
                else
                {
                    ls_sql = ls_sql + "		and bankStatus = 'Y' ";
                }

                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                ll_count = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
                oleDbCommand1.Dispose();

                if (ll_count > 0)
                {
                    lb_exist = true;
                }
            }

            if (lb_connect) oleDbConnection1.Close();

            return lb_exist;
        }

        /// <summary>
        /// Same rule as isExistBankName, applied to card names, which live in cardMemo for both
        /// card types.
        /// </summary>
        private Boolean isExistCardName(String as_name, Int32 ai_id)
        {
            Boolean lb_connect = false;
            Boolean lb_exist = false;
            Int32 ll_count = 0;
            String ls_sql = "";

            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                lb_connect = true;
            }

            if (lb_connect) oleDbConnection1.Open();

            ls_sql = " select ";
            ls_sql = ls_sql + "		count(*) ";
            ls_sql = ls_sql + "	from ";
            ls_sql = ls_sql + "		cardTable ";
            ls_sql = ls_sql + "	where ";
            ls_sql = ls_sql + "		cardMemo = '" + as_name.Trim().Replace("'", "") + "'";

            if (radioButtonCardY.Checked)
            {
                ls_sql = ls_sql + "		and cardStatus = 'N' ";
            }
            else
            {
                ls_sql = ls_sql + "		and cardStatus = 'Y' ";
            }

            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
            ll_count = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
            oleDbCommand1.Dispose();

            if (ai_id == 0)
            {
                if (ll_count > 0)
                {
                    lb_exist = true;
                }
            }
            else
            {
                ls_sql = " select ";
                ls_sql = ls_sql + "		count(*) ";
                ls_sql = ls_sql + "	from ";
                ls_sql = ls_sql + "		cardTable ";
                ls_sql = ls_sql + "	where ";
                ls_sql = ls_sql + "		cardMemo = '" + as_name.Trim().Replace("'", "") + "'";
                ls_sql = ls_sql + "		and cardid <> " + ai_id.ToString();

                if (radioButtonCardY.Checked)
                {
                    ls_sql = ls_sql + "		and cardStatus = 'N' ";
                }
                else
                {
                    ls_sql = ls_sql + "		and cardStatus = 'Y' ";
                }

                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                ll_count = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
                oleDbCommand1.Dispose();

                if (ll_count > 0)
                {
                    lb_exist = true;
                }
            }

            if (lb_connect) oleDbConnection1.Close();

            return lb_exist;
        }

        /// <summary>
        /// Saves the account list. First it checks for changes, blank names, duplicates within the
        /// list and against the other status group, and cards or fixed outputs still tied to
        /// accounts being closed. Then it applies deletions, inserts and updates. Any failed check
        /// returns before anything is written.
        /// </summary>
        private void saveBankList()
        {
            string ls_sql, ls_temp;
            int li_row, li_son, li_scan;
            long li_id = 0;
            int li_order = 0;
            // Today as "yyyyMMdd". It dates the opening-balance row written for each new account.
            string ls_now = DateTime.Now.Year.ToString();

            if (DateTime.Now.Month > 9)
            {
                ls_now = ls_now + DateTime.Now.Month.ToString();
            }
            else
            {
                ls_now = ls_now + "0" + DateTime.Now.Month.ToString();
            }

            if (DateTime.Now.Day > 9)
            {
                ls_now = ls_now + DateTime.Now.Day.ToString();
            }
            else
            {
                ls_now = ls_now + "0" + DateTime.Now.Day.ToString();
            }

            //----------------------------------------------
            dw_listBank.AcceptText();

            // AcceptText has to run before this check so that the cell being edited already counts
            // as a change.
            if (dw_listBank.FindRow("row_status = 'I'", 1, dw_listBank.RowCount) < 1 && dw_listBank.FindRow("row_status = 'U'", 1, dw_listBank.RowCount) < 1 && dw_listBank.DeletedCount < 1)
            {
                MessageBox.Show("저장할 내용이 없습니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //----------------------------------------------
            // 저장할 은행. 은행 명이 모두 입력되었는지.
            if (dw_listBank.FindRow("trim(bankName) = '' or isnull(bankName)", 1, dw_listBank.RowCount) > 0)
            {
                MessageBox.Show("이름이 입력되지 않은 통장이 있습니다.\r\n\r\n확인후 저장하십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }

            //--------------------------------------------
            string ls_card; //card name
            int li_card;


            if (dw_listBank.RowCount > 0)
            {
                // Pairwise comparison of names within the list. With n rows this makes n(n−1)/2
                // comparisons, for example 6 for 4 rows.
                for (li_row = 1; li_row < dw_listBank.RowCount + 1; li_row++)
                {
                    ls_temp = dw_listBank.GetItemString(li_row, "bankName");
                    for (li_son = li_row + 1; li_son < dw_listBank.RowCount + 1; li_son++)
                    {
                        if (ls_temp == dw_listBank.GetItemString(li_son, "bankName"))
                        {
                            MessageBox.Show("통장 이름이 중복되는 자료가 있습니다.\r\n\r\n통장 이름을 편집하시고 저장하십시오.\r\n\r\n예) [ㅇㅇ 은행 통장] 으로 2 개를 등록하신다면\r\n\r\n[ㅇㅇ 은행 생활비 통장], [ㅇㅇ 은행 급여 통장] 또는\r\n[ㅇㅇ 은행 이름1 통장], [ㅇㅇ 은행 이름2 통장] 등으로 통장명을 세분화하는 것을 권장드립니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            dw_listBank.Focus();
                            dw_listBank.SelectRow(dw_listBank.CurrentRow, false);
                            dw_listBank.SetRow(li_row);
                            dw_listBank.SelectRow(li_row, true);
                            dw_listBank.ScrollToRow(li_row);
                            dw_listBank.Focus();
                            dw_listBank.SetColumn("bankName");
                            oleDbConnection1.Close();
                            return;
                        }
                    }

                    if (dw_listBank.GetItemString(li_row, "row_status") == "I")
                    {
                        if (isExistBankName(dw_listBank.GetItemString(li_row, "bankName"), 0))
                        {
                            MessageBox.Show("현재 사용중인 통장 또는 만기/해지중인 통장과 이름이 같은 통장이 있습니다.\r\n\r\n통장 이름을 편집하시고 저장하십시오.\r\n\r\n예) [ㅇㅇ 은행 통장] 으로 2 개를 등록하신다면\r\n\r\n[ㅇㅇ 은행 생활비 통장], [ㅇㅇ 은행 급여 통장] 또는\r\n[ㅇㅇ 은행 이름1 통장], [ㅇㅇ 은행 이름2 통장] 등으로 통장명을 세분화하는 것을 권장드립니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            dw_listBank.Focus();
                            dw_listBank.SelectRow(dw_listBank.CurrentRow, false);
                            dw_listBank.SetRow(li_row);
                            dw_listBank.SelectRow(li_row, true);
                            dw_listBank.ScrollToRow(li_row);
                            dw_listBank.Focus();
                            dw_listBank.SetColumn("bankName");
                            oleDbConnection1.Close();
                            return;
                        }
                    }
                    else if (isExistBankName(dw_listBank.GetItemString(li_row, "bankName"), Convert.ToInt32(dw_listBank.GetItemDouble(li_row, "bankid"))))
                    {
                        MessageBox.Show("현재 사용중인 통장 또는 만기/해지중인 통장과 이름이 같은 통장이 있습니다.\r\n\r\n통장 이름을 편집하시고 저장하십시오.\r\n\r\n예) [ㅇㅇ 은행 통장] 으로 2 개를 등록하신다면\r\n\r\n[ㅇㅇ 은행 생활비 통장], [ㅇㅇ 은행 급여 통장] 또는\r\n[ㅇㅇ 은행 이름1 통장], [ㅇㅇ 은행 이름2 통장] 등으로 통장명을 세분화하는 것을 권장드립니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dw_listBank.Focus();
                        dw_listBank.SelectRow(dw_listBank.CurrentRow, false);
                        dw_listBank.SetRow(li_row);
                        dw_listBank.SelectRow(li_row, true);
                        dw_listBank.ScrollToRow(li_row);
                        dw_listBank.Focus();
                        dw_listBank.SetColumn("bankName");
                        oleDbConnection1.Close();
                        return;
                    }

                    // An account being set to closed ("N") may not be the pay-bank of a visible
                    // card or be used by a fixed output. These are the same rules the delete path
                    // enforces.
                    if (dw_listBank.GetItemString(li_row, "bankStatus") == "N")
                    {
                        ls_sql = " select ";
                        ls_sql = ls_sql + "		cardID, cardMemo ";
                        ls_sql = ls_sql + "	from ";
                        ls_sql = ls_sql + "		cardTable ";
                        ls_sql = ls_sql + "	where ";
                        ls_sql = ls_sql + "		bankid = " + dw_listBank.GetItemDouble(li_row, "bankid").ToString();
                        ls_sql = ls_sql + "		and cardVisible > 0 ";
                        oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                        OleDbDataReader reader = oleDbCommand1.ExecuteReader();
                        ls_card = "";
                        li_card = 0;
                        while (reader.Read())
                        {
                            if (li_card > 0)
                            {
                                ls_card = ls_card + ", ";
                            }

                            li_card = li_card + 1;
                            ls_card = ls_card + reader.GetString(1);
                        }

                        reader.Close();
                        oleDbCommand1.Dispose();

                        if (li_card > 0)
                        {
                            MessageBox.Show("해당 은행은 '" + ls_card + "' 카드에서\r\n현재 결제 은행으로 지정되어 있어서 만기/해지 통장으로 설정할할 수 없습니다.\r\n\r\n카드 설정 사항과 은행을 확인후 삭제하십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            oleDbConnection1.Close();
                            return;
                        }


                        ls_sql = " select ";
                        ls_sql = ls_sql + "		fixedID, noteMemo ";
                        ls_sql = ls_sql + "	from ";
                        ls_sql = ls_sql + "		fixedOutput ";
                        ls_sql = ls_sql + "	where ";
                        ls_sql = ls_sql + "		bankid = " + dw_listBank.GetItemDouble(li_row, "bankid").ToString();
                        ls_sql = ls_sql + "		or t_bankid = " + dw_listBank.GetItemDouble(li_row, "bankid").ToString();
                        oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                        reader = oleDbCommand1.ExecuteReader();
                        ls_card = "";
                        li_card = 0;
                        while (reader.Read())
                        {
                            if (li_card > 0)
                            {
                                ls_card = ls_card + ", ";
                            }

                            li_card = li_card + 1;
                            ls_card = ls_card + reader.GetString(1);
                        }

                        reader.Close();
                        oleDbCommand1.Dispose();

                        if (li_card > 0)
                        {
                            MessageBox.Show("해당 은행은 [고정 지출 관리] 의 '" + ls_card + "' 에서\r\n출금 또는 입금 은행으로 지정되어 있어서 만기/해지 통장으로 설정할 수 없습니다.\r\n\r\n[고정 지출 관리] 에서 은행을 확인후 삭제하십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            oleDbConnection1.Close();
                            return;
                        }
                    }
                }
            }
            

            //-----------------------------------------
            if (dw_listBank.RowCount > 0)
            {
                for (li_row = 1; li_row < dw_listBank.RowCount + 1; li_row++)
                {
                    // Looks for a hidden (soft-deleted) account with the same name. The user is
                    // warned, because past transactions would then show under two accounts with
                    // one name.
                    ls_sql = " select ";
                    ls_sql = ls_sql + "		bankid ";
                    ls_sql = ls_sql + " from ";
                    ls_sql = ls_sql + "		bankTable ";
                    ls_sql = ls_sql + "	where ";
                    ls_sql = ls_sql + "		bankName = @bankName ";
                    ls_sql = ls_sql + "		and bankVisible = 0 ";
                    oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                    oleDbCommand1.Parameters.Add("@bankName", dw_listBank.GetItemString(li_row, "bankName"));
                    try
                    {
                        li_scan = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                        li_scan = 0;
                    }

                    oleDbCommand1.Dispose();
                    if (li_scan > 0)
                    {
                        if (dw_listBank.GetItemString(li_row, "row_status") == "I" || dw_listBank.GetItemString(li_row, "row_status") == "U")
                        {
                            if (MessageBox.Show("예전에 삭제하셨던 통장중에 [" + dw_listBank.GetItemString(li_row, "bankname") + "] 이름의 통장이 있습니다.\r\n\r\n통장을 삭제하셔도 거래 내역은 계속 남아있습니다.\r\n\r\n같은 이름으로 다시 등록하시면 검색이나 조회시\r\n같은 이름의 통장으로 나오기때문에 다른 이름으로 저장하시는 것을 권장합니다.\r\n\r\n예전에 삭제했던 통장과 표면적으로 이름만 같을뿐 내부적으로는 다른 통장으로 인식합니다.\r\n\r\n같은 이름으로 추가하셔도 통장 관리에는 문제가 없으며 이름만 같은 다른 통장으로 설정됩니다.\r\n\r\n같은 이름으로 통장을 추가하시겠습니까 ?", "유리트", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                MessageBox.Show("통장 이름을 정정후 다시 저장 버튼을 클릭해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                oleDbConnection1.Close();
                                return;
                            }
                        }
                    }
                }
            }

            //--------------------------------------------
            for (li_row = 1; li_row < dw_listBank.DeletedCount + 1; li_row++)
            {
                // 실제 데이터베이스 통장 테이블의 행 삭제
                ls_sql = " delete ";
                ls_sql = ls_sql + "		from bankTable ";
                ls_sql = ls_sql + "	where ";
                ls_sql = ls_sql + "		bankID = " + dw_listBank.GetItemDouble(li_row, "bankID", DataBuffer.Delete, true).ToString();
                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                oleDbCommand1.ExecuteNonQuery();
                oleDbCommand1.Dispose();

                // 삭제된 통장 목록 생성
                ls_sql = " insert into deletedNoteID ";
                ls_sql = ls_sql + "		(noteID, chk) ";
                ls_sql = ls_sql + "	values ";
                ls_sql = ls_sql + "		(" + dw_listBank.GetItemDouble(li_row, "bankID", DataBuffer.Delete, true).ToString() + ", 'bankTable') ";
                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                oleDbCommand1.ExecuteNonQuery();
                oleDbCommand1.Dispose();
            }

            // The same oleDbCommand1 is built in the "I" and "U" branches and executed in the
            // shared block below. "N" rows build no command and skip that block.
            for (li_row = 1; li_row < dw_listBank.RowCount + 1; li_row++)
            {
                // 저장할 은행이 새로 만든 은행이라면 
                if (dw_listBank.GetItemString(li_row, "row_status") == "I")
                {
                    //정렬 순서 찾기
                    ls_sql = " select ";
                    ls_sql = ls_sql + "		max (bankOrder) ";
                    ls_sql = ls_sql + " from ";
                    ls_sql = ls_sql + "		bankTable ";
                    oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                    try
                    {
                        // A new account goes after the current highest bankOrder. MAX over an
                        // empty table returns null, so the conversion throws and the catch starts
                        // the order at 1.
                        li_order = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString()) + 1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                        li_order = 1;
                    }

                    oleDbCommand1.Dispose();

                    ls_sql = " insert ";
                    ls_sql = ls_sql + "	into bankTable ";
                    ls_sql = ls_sql + "		(bankName, bankAccountNumber, bankMoney, bankMemo, accountType, bankOrder, bankdate) ";
                    ls_sql = ls_sql + "	values ";
                    ls_sql = ls_sql + "		(@bankName, @bankAccountNumber, @bankMoney, @bankMemo, @accountType, @bankOrder, @bankdate) ";

                    oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                    oleDbCommand1.Parameters.Add("@bankName", dw_listBank.GetItemString(li_row, "bankName"));
                    oleDbCommand1.Parameters.Add("@bankAccountNumber", dw_listBank.GetItemString(li_row, "bankAccountNumber"));
                    oleDbCommand1.Parameters.Add("@bankMoney", dw_listBank.GetItemDouble(li_row, "bankMoney"));
                    if (dw_listBank.GetItemString(li_row, "bankMemo").Trim() == "")
                    {
                        // A blank memo or date is stored as a single space rather than an empty
                        // string.
                        oleDbCommand1.Parameters.Add("@bankMemo", " ");
                    }
                    else
                    {
                        oleDbCommand1.Parameters.Add("@bankMemo", dw_listBank.GetItemString(li_row, "bankMemo"));
                    }
                    oleDbCommand1.Parameters.Add("@accountType", dw_listBank.GetItemDouble(li_row, "accountType"));
                    oleDbCommand1.Parameters.Add("@bankOrder", li_order);
                    if (dw_listBank.GetItemString(li_row, "bankdate").Trim() == "")
                    {
                        oleDbCommand1.Parameters.Add("@bankdate", " ");
                    }
                    else
                    {
                        oleDbCommand1.Parameters.Add("@bankdate", dw_listBank.GetItemString(li_row, "bankdate"));
                    }
                }
                else if (dw_listBank.GetItemString(li_row, "row_status") == "U")
                {
                    // 최초 잔액에서 바뀐 값만큼 이력에 저장
                    if (dw_listBank.GetItemDouble(li_row, "bankmoney") != dw_listBank.GetItemDouble(li_row, "o_bankmoney"))
                    {
                        String ls_date = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString();
                        // A five-character "yyyyM" means a one-digit month, and it is rebuilt with
                        // a leading zero so that Substring(0, 6) and (6, 2) below split it
                        // correctly.
                        if (ls_date.Length == 5)
                        {
                            ls_date = DateTime.Now.Year.ToString() + "0" + DateTime.Now.Month.ToString();
                        }

                        if (DateTime.Now.Day < 10)
                        {
                            ls_date = ls_date + "0" + DateTime.Now.Day.ToString();
                        }
                        else
                        {
                            ls_date = ls_date + DateTime.Now.Day.ToString();
                        }

                        DateTime dt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                        String ls_str = dt.DayOfWeek.ToString();
                        int li_week = getWeek(ls_str);

                        //----------------------------------------------------------------
                        Int32 li_treeID = 0;

                        ls_sql = " select ";
                        ls_sql = ls_sql + "		treeID ";
                        ls_sql = ls_sql + "	from ";
                        ls_sql = ls_sql + "		treeTable ";
                        ls_sql = ls_sql + "	where ";
                        ls_sql = ls_sql + "		treeName = '자산 설정'";
                        oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                        li_treeID = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
                        oleDbCommand1.Dispose();


                        ls_sql = " insert ";
                        ls_sql = ls_sql + "	into bankDetail ";
                        ls_sql = ls_sql + "		(bankID, bankDate, bankDateDay, bankWeek, bankMoney, bankMemo, bankType, treeid) ";
                        ls_sql = ls_sql + "	values ";
                        ls_sql = ls_sql + "		(@bankID, @bankDate, @bankDateDay, @bankWeek, @bankMoney, @bankMemo, @bankType, @treeid) ";
                        oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                        oleDbCommand1.Parameters.Add("@bankID", dw_listBank.GetItemDouble(li_row, "bankID"));
                        oleDbCommand1.Parameters.Add("@bankDate", ls_date.Substring(0, 6));
                        oleDbCommand1.Parameters.Add("@bankDateDay", ls_date.Substring(6, 2));
                        oleDbCommand1.Parameters.Add("@bankWeek", li_week);
                        oleDbCommand1.Parameters.Add("@bankMoney", dw_listBank.GetItemDouble(li_row, "bankMoney") - dw_listBank.GetItemDouble(li_row, "o_bankMoney"));
                        oleDbCommand1.Parameters.Add("@bankMemo", "[통장 잔액 맞춤]");
                        // li_week is reused here as the bankType value 1 after the weekday has
                        // already been added, so moving this line above the @bankWeek parameter
                        // would store the wrong weekday.
                        li_week = 1;
                        oleDbCommand1.Parameters.Add("@bankType", li_week);
                        oleDbCommand1.Parameters.Add("@treeid", li_treeID);
                        oleDbCommand1.ExecuteNonQuery();
                        oleDbCommand1.Dispose();
                    }

                    ls_sql = " update ";
                    ls_sql = ls_sql + "		bankTable ";
                    ls_sql = ls_sql + "	set ";
                    ls_sql = ls_sql + "		n_share = 'U', ";
                    ls_sql = ls_sql + "		bankName = @bankName, ";
                    ls_sql = ls_sql + "		bankAccountNumber = @bankAccountNumber, ";
                    ls_sql = ls_sql + "		bankMoney = @bankMoney, ";
                    ls_sql = ls_sql + "		bankMemo = @bankMemo, ";
                    ls_sql = ls_sql + "		bankOrder = @bankOrder, ";
                    ls_sql = ls_sql + "		accountType = @accountType, ";
                    ls_sql = ls_sql + "		bankdate = @bankdate, ";
                    ls_sql = ls_sql + "		bankStatus = @bankStatus ";
                    ls_sql = ls_sql + "	where ";
                    ls_sql = ls_sql + "		bankID = @bankID ";
                    oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                    oleDbCommand1.Parameters.Add("@bankName", dw_listBank.GetItemString(li_row, "bankName"));
                    oleDbCommand1.Parameters.Add("@bankAccountNumber", dw_listBank.GetItemString(li_row, "bankAccountNumber"));
                    oleDbCommand1.Parameters.Add("@bankMoney", dw_listBank.GetItemDouble(li_row, "bankMoney"));
                    if (dw_listBank.GetItemString(li_row, "bankMemo").Trim() == "")
                    {
                        oleDbCommand1.Parameters.Add("@bankMemo", " ");
                    }
                    else
                    {
                        oleDbCommand1.Parameters.Add("@bankMemo", dw_listBank.GetItemString(li_row, "bankMemo"));
                    }
                    oleDbCommand1.Parameters.Add("@bankOrder", dw_listBank.GetItemDouble(li_row, "bankOrder"));
                    oleDbCommand1.Parameters.Add("@accountType", dw_listBank.GetItemDouble(li_row, "accountType"));
                    if (dw_listBank.GetItemString(li_row, "bankdate").Trim() == "")
                    {
                        oleDbCommand1.Parameters.Add("@bankdate", " ");
                    }
                    else
                    {
                        oleDbCommand1.Parameters.Add("@bankdate", dw_listBank.GetItemString(li_row, "bankdate"));
                    }
                    oleDbCommand1.Parameters.Add("@bankStatus", dw_listBank.GetItemString(li_row, "bankStatus"));
                    oleDbCommand1.Parameters.Add("@bankID", dw_listBank.GetItemDouble(li_row, "bankID"));
                }

                if (dw_listBank.GetItemString(li_row, "row_status") != "N")
                {
                    try
                    {
                        oleDbCommand1.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message);
                        // A refused insert made no account, so no opening-balance row is written.
                        oleDbCommand1.Dispose();
                        continue;
                    }

                    oleDbCommand1.Dispose();
                }

                // 저장할 통장이 새로 만든 통장이라면
                if (dw_listBank.GetItemString(li_row, "row_status") == "I")
                {
                    // The new account's ID is taken as the highest bankID right after the insert.
                    // This relies on no other insert having run in between on the same file.
                    ls_sql = " select ";
                    ls_sql = ls_sql + "		max(bankID) ";
                    ls_sql = ls_sql + "	from ";
                    ls_sql = ls_sql + "		bankTable";
                    oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                    li_id = Convert.ToInt64(oleDbCommand1.ExecuteScalar().ToString());
                    oleDbCommand1.Dispose();

                    ls_sql = " insert ";
                    ls_sql = ls_sql + "	into bankDetail ";
                    ls_sql = ls_sql + "		(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, treeID) ";
                    ls_sql = ls_sql + "	values ";
                    ls_sql = ls_sql + "		(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @treeID) ";
                    oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                    oleDbCommand1.Parameters.Add("@bankID", li_id);
                    oleDbCommand1.Parameters.Add("@bankDate", ls_now.Substring(0, 6));
                    oleDbCommand1.Parameters.Add("@bankWeek", getWeek(DateTime.Now.DayOfWeek.ToString()).ToString());
                    oleDbCommand1.Parameters.Add("@bankMoney", dw_listBank.GetItemDouble(li_row, "bankMoney"));
                    oleDbCommand1.Parameters.Add("@bankType", 1);
                    if (dw_listBank.GetItemString(li_row, "bankMemo").Trim() == "")
                    {
                        // The opening-balance row is dated today, has type 1 and treeID 0. When
                        // the memo is blank it uses a fixed default text.
                        oleDbCommand1.Parameters.Add("@bankMemo", "통장 최초 잔액");
                    }
                    else
                    {
                        oleDbCommand1.Parameters.Add("@bankMemo", dw_listBank.GetItemString(li_row, "bankMemo"));
                    }
                    oleDbCommand1.Parameters.Add("@bankDateDay", ls_now.Substring(6, 2));

                    li_id = 0;
                    oleDbCommand1.Parameters.Add("@treeID", li_id);

                    oleDbCommand1.ExecuteNonQuery();
                    oleDbCommand1.Dispose();
                }
            }

            oleDbConnection1.Close();

            // The reload restores computed balances and IDs for the inserted rows. Afterwards
            // every row is flagged "N", so the next save sees no pending changes.
            readBank();

            ((uc_main)(this.Parent)).setStatus();

            //-----------------------------------------------------------------
            for (li_row = 1; li_row < dw_listBank.RowCount + 1; li_row++)
            {
                dw_listBank.SetItemString(li_row, "row_status", "N");
            }

            MessageBox.Show("저장이 완료되었습니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            // 통장 목록 읽기
            if (comboBoxCardType.SelectedIndex == 0)
            {
                loadBankList();
            }
        }

        /// <summary>
        /// Maps an English DayOfWeek name to 0 (Sunday) through 6 (Saturday), the numbering stored
        /// in bankWeek. Any other text, for example a localized name, returns −1.
        /// </summary>
        private int getWeek(String as_str)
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

        /// <summary>
        /// Checks made before saveBankList: every name is present, contains no apostrophe, and is
        /// not one of the reserved generic names. A closed account must also have a balance of
        /// exactly 0.
        /// </summary>
        private void labelBankSave_Click(object sender, EventArgs e)
        {
            dw_listBank.AcceptText();

            for (int li_row = 1; li_row < dw_listBank.RowCount + 1; li_row++)
            {
                if (dw_listBank.IsItemNull(li_row, "bankname"))
                {
                    MessageBox.Show("통장 이름을 입력하지않은 통장이 있습니다.\r\n\r\n확인 후 다시 저장해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (dw_listBank.GetItemString(li_row, "bankname").IndexOf("'") > 0)
                {
                    MessageBox.Show("통장 이름에 ' 를 포함하지 말아주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (dw_listBank.GetItemString(li_row, "bankname").Trim() == "현금")
                {
                    MessageBox.Show("통장명이 '현금' 이라고 입력된 통장이 있습니다.\r\n\r\n통장 이름을 상세히 입력해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (dw_listBank.GetItemString(li_row, "bankname").Trim() == "통장")
                {
                    MessageBox.Show("통장명이 '통장' 이라고 입력된 통장이 있습니다.\r\n\r\n통장 이름을 상세히 입력해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (dw_listBank.GetItemString(li_row, "bankname").Trim() == "기본통장")
                {
                    MessageBox.Show("통장명이 '기본통장' 이라고 입력된 통장이 있습니다.\r\n\r\n통장 이름을 상세히 입력해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // An account can only be marked closed when its balance is 0. The user has to move
                // the money out or adjust the balance first.
                if(dw_listBank.GetItemString(li_row, "bankstatus") == "N" && dw_listBank.GetItemDouble(li_row, "bankmoney") != 0)
                {
                    MessageBox.Show("만기/해지로 처리하려는 [" + dw_listBank.GetItemString(li_row, "bankname") + "] 통장에 잔액이 남아있습니다.\r\n\r\n모두 출금/이체하여 남은 잔액을 0 원으로 하시거나 잔액을 0 원으로 강제로 조정하여 저장후에 만기/해지로 지정해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            saveBankList();
        }

        /// <summary>
        /// Any edit marks the row "U" unless it is a new "I" row. A help dialog is shown when the
        /// edited row has accountType 2.
        /// </summary>
        private void dw_listBank_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {
            if (ib_retrieve) return;

            dw_listBank.AcceptText();
            if (dw_listBank.GetItemDouble(dw_listBank.CurrentRow, "accounttype") == 2)
            {
                FormShowHelpMemoMini win = new FormShowHelpMemoMini(22);
                if (win.getRead())
                {
                    win.ShowDialog();
                }
            }

            if (dw_listBank.GetItemString(dw_listBank.CurrentRow, "row_status") == "I") return;

            dw_listBank.SetItemString(dw_listBank.CurrentRow, "row_status", "U");
        }

        private void dw_listBank_ItemFocusChanged(object sender, ItemFocusChangedEventArgs e)
        {
        }

        /// <summary>
        /// Adds an empty card row at the top flagged "I". The help text shown differs between
        /// ordinary and prepaid cards.
        /// </summary>
        private void labelCardAdd_Click(object sender, EventArgs e)
        {
            if (comboBoxCardType.SelectedIndex == 0)
            {
                Int32 card_row;

                FormShowHelpMemo win = new FormShowHelpMemo(2);
                if (win.getRead())
                {
                    win.ShowDialog();
                }

                if (dw_listCard.CurrentRow > 0)
                {
                    dw_listCard.SelectRow(dw_listCard.CurrentRow, false);
                }

                card_row = dw_listCard.InsertRow(1);
                dw_listCard.SetItemString(card_row, "row_status", "I");
                dw_listCard.SelectRow(card_row, true);
                dw_listCard.SetRow(card_row);
            }
            else
            {
                Int32 card_row;

                FormShowHelpMemo win = new FormShowHelpMemo(12);
                if (win.getRead())
                {
                    win.ShowDialog();
                }

                if (dw_listCard.CurrentRow > 0)
                {
                    dw_listCard.SelectRow(dw_listCard.CurrentRow, false);
                }

                card_row = dw_listCard.InsertRow(1);
                dw_listCard.SetItemString(card_row, "row_status", "I");
                dw_listCard.SelectRow(card_row, true);
                dw_listCard.SetRow(card_row);
            }
        }

        /// <summary>
        /// Unlike account deletion, a saved card is soft-deleted at once without waiting for Save:
        /// cardVisible is set to 0, the memo gets the "[삭제카드]" prefix, and the ID is logged in
        /// deletedNoteID. Unsaved "I" rows are only removed from the list.
        /// </summary>
        private void labelCardDelete_Click(object sender, EventArgs e)
        {
            if (comboBoxCardType.SelectedIndex == 0)
            {
                string ls_sql;
                string ls_memo;

                if (dw_listCard.CurrentRow < 1)
                {
                    MessageBox.Show("삭제할 카드를 선택해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (MessageBox.Show("정말로 삭제하시겠습니까 ?", "유리트", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                if (dw_listCard.GetItemString(dw_listCard.CurrentRow, "row_status") == "I")
                {
                    dw_listCard.DeleteRow(dw_listCard.CurrentRow);
                    return;
                }

                if (MessageBox.Show("저장 버튼 클릭을 확인하지않고\r\n\r\n선택하신 카드가 바로 삭제됩니다.\r\n\r\n정말로 카드를 삭제하시겠습니까 ?", "유리트", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                if (oleDbConnection1.State == ConnectionState.Closed)
                {
                    oleDbConnection1.Open();
                }

                ls_sql = " update ";
                ls_sql = ls_sql + "		cardTable ";
                ls_sql = ls_sql + "	set ";
                ls_sql = ls_sql + "		cardVisible = 0, ";
                // The name to prefix comes from "cardmemo" in the ordinary layout and from
                // "cardname" in the prepaid layout. Both layouts map to the cardMemo column.
                if (comboBoxCardType.SelectedIndex == 0)
                {
                    ls_memo = "[삭제카드]" + dw_listCard.GetItemString(dw_listCard.CurrentRow, "cardmemo");
                }
                else
                {
                    ls_memo = "[삭제카드]" + dw_listCard.GetItemString(dw_listCard.CurrentRow, "cardname");
                }
                ls_sql = ls_sql + "		cardMemo = @cardMemo ";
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

                // 삭제된 카드 입력
                ls_sql = " insert into deletedNoteID ";
                ls_sql = ls_sql + "		(noteID, chk) ";
                ls_sql = ls_sql + "	values ";
                if (comboBoxCardType.SelectedIndex == 0)
                {
                    ls_sql = ls_sql + "		(" + dw_listCard.GetItemDouble(dw_listCard.CurrentRow, "cardid").ToString() + ", 'cardTable') ";
                }
                else
                {
                    ls_sql = ls_sql + "		(" + dw_listCard.GetItemDouble(dw_listCard.CurrentRow, "cardid").ToString() + ", 'cardTable') ";
                }

                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                oleDbCommand1.ExecuteNonQuery();
                oleDbCommand1.Dispose();

                oleDbConnection1.Close();

                dw_listCard.RowsDiscard(dw_listCard.CurrentRow, dw_listCard.CurrentRow, DataBuffer.Primary);
            }
            else
            {
                String ls_sql;
                String ls_memo;

                if (dw_listCard.CurrentRow < 1)
                {
                    MessageBox.Show("삭제할 카드를 선택해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (MessageBox.Show("정말로 삭제하시겠습니까 ?", "유리트", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                if (dw_listCard.GetItemString(dw_listCard.CurrentRow, "row_status") == "I")
                {
                    dw_listCard.DeleteRow(dw_listCard.CurrentRow);
                    return;
                }

                if (MessageBox.Show("저장 버튼 클릭을 확인하지않고\r\n\r\n선택하신 카드가 바로 삭제됩니다.\r\n\r\n정말로 카드를 삭제하시겠습니까 ?", "유리트", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                if (oleDbConnection1.State == ConnectionState.Closed)
                {
                    oleDbConnection1.Open();
                }

                dw_listCard.SetItemString(dw_listCard.CurrentRow, "row_status", "D");

                ls_sql = " update ";
                ls_sql = ls_sql + "		cardTable ";
                ls_sql = ls_sql + "	set ";
                ls_sql = ls_sql + "		cardVisible = 0, ";
                if (comboBoxCardType.SelectedIndex == 0)
                {
                    ls_memo = "[삭제카드]" + dw_listCard.GetItemString(dw_listCard.CurrentRow, "cardmemo");
                }
                else
                {
                    ls_memo = "[삭제카드]" + dw_listCard.GetItemString(dw_listCard.CurrentRow, "cardname");
                }
                ls_sql = ls_sql + "		cardMemo = @cardMemo ";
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

                // 삭제된 카드 입력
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

            MessageBox.Show("선택하신 카드가 삭제되었습니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }



        /// <summary>
        /// Checks made before saving: every card has a name, the name contains no apostrophe, and
        /// it is not a reserved generic word. The name column is "cardmemo" for ordinary cards and
        /// "cardname" for prepaid ones. The matching save routine is then called.
        /// </summary>
        private void labelCardSave_Click(object sender, EventArgs e)
        {
            dw_listCard.AcceptText();

            if (comboBoxCardType.SelectedIndex == 0)
            {
                for (int li_row = 1; li_row < dw_listCard.RowCount + 1; li_row++)
                {
                    if (dw_listCard.IsItemNull(li_row, "cardmemo"))
                    {
                        MessageBox.Show("카드 이름을 입력해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (dw_listCard.GetItemString(li_row, "cardmemo").IndexOf("'") > 0)
                    {
                        MessageBox.Show("카드 이름에 ' 를 포함하지 말아주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (dw_listCard.GetItemString(li_row, "cardmemo").Trim() == "현금")
                    {
                        MessageBox.Show("카드명이 '현금' 이라고 입력된 카드가 있습니다.\r\n\r\n카드 이름을 상세히 입력해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (dw_listCard.GetItemString(li_row, "cardmemo").Trim() == "카드")
                    {
                        MessageBox.Show("카드명이 '카드' 라고 입력된 카드가 있습니다.\r\n\r\n카드 이름을 상세히 입력해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (dw_listCard.GetItemString(li_row, "cardmemo").Trim() == "기본카드")
                    {
                        MessageBox.Show("카드명이 '기본카드' 라고 입력된 카드가 있습니다.\r\n\r\n카드 이름을 상세히 입력해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                saveCardList();
            }
            else
            {
                for (int li_row = 1; li_row < dw_listCard.RowCount + 1; li_row++)
                {
                    if (dw_listCard.IsItemNull(li_row, "cardname"))
                    {
                        MessageBox.Show("카드 이름을 입력해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (dw_listCard.GetItemString(li_row, "cardname").IndexOf("'") > 0)
                    {
                        MessageBox.Show("카드 이름에 ' 를 포함하지 말아주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (dw_listCard.GetItemString(li_row, "cardname").Trim() == "현금")
                    {
                        MessageBox.Show("카드명이 '현금' 이라고 입력된 카드가 있습니다.\r\n\r\n카드 이름을 상세히 입력해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (dw_listCard.GetItemString(li_row, "cardname").Trim() == "카드")
                    {
                        MessageBox.Show("카드명이 '카드' 라고 입력된 카드가 있습니다.\r\n\r\n카드 이름을 상세히 입력해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (dw_listCard.GetItemString(li_row, "cardname").Trim() == "기본카드")
                    {
                        MessageBox.Show("카드명이 '기본카드' 라고 입력된 카드가 있습니다.\r\n\r\n카드 이름을 상세히 입력해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                saveRechargeDwList();
            }
        }

        /// <summary>
        /// Saves the prepaid card list. New rows are inserted with cardType 9 and cardNumber
        /// "****". Edited rows update name, issuer, status and the stored base amount.
        /// </summary>
        private void saveRechargeDwList()
        {
            String ls_sql;
            string ls_temp;
            int li_row, li_son;
            int li_order = 0;
            int li_year, li_month;
            String ls_date;
            li_year = DateTime.Now.Year;
            li_month = DateTime.Now.Month;
            ls_date = li_year.ToString() + "/" + li_month.ToString();

            //--------------------------
            dw_listCard.AcceptText();

            if (dw_listCard.FindRow("row_status = 'I'", 1, dw_listCard.RowCount) < 1 && dw_listCard.FindRow("row_status = 'U'", 1, dw_listCard.RowCount) < 1 && dw_listCard.DeletedCount < 1)
            {
                MessageBox.Show("저장할 내용이 없습니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //--------------------------
            for (li_row = 1; li_row < dw_listCard.RowCount; li_row++)
            {
                if (dw_listCard.IsItemNull(li_row, "cardname") || dw_listCard.GetItemString(li_row, "cardname").Trim() == "")
                {
                    MessageBox.Show("카드 이름이 입력되지 않은 카드가 있습니다.\r\n\r\n카드 이름은 가계부 입력할때 나오는 카드 목록에서 사용하는 이름입니다.\r\n\r\n카드 이름을 입력후 저장하십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            if (dw_listCard.FindRow("isnull(cardcompany)", 1, dw_listCard.RowCount) > 0)
            {
                MessageBox.Show("카드 회사가 입력되지 않은 카드가 있습니다.\r\n\r\n확인후 저장하십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            if (dw_listCard.RowCount > 0)
            {
                for (li_row = 1; li_row < dw_listCard.RowCount + 1; li_row++)
                {
                    ls_temp = dw_listCard.GetItemString(li_row, "cardName");
                    for (li_son = li_row + 1; li_son < dw_listCard.RowCount + 1; li_son++)
                    {
                        if (ls_temp == dw_listCard.GetItemString(li_son, "cardName"))
                        {
                            MessageBox.Show("카드 이름이 중복됩니다.\r\n\r\n현재 사용중인 카드 또는 만기/해지중인 카드와 같은 이름의 카드가 있습니다.\r\n\r\n카드 이름을 편집하시고 저장하십시오.\r\n\r\n예) [ㅇㅇ 카드] 으로 2 개를 등록하신다면\r\n\r\n[ㅇㅇ 이름1 카드], [ㅇㅇ 이름2 카드] 등으로 카드 이름을 세분화하는 것을 권장드립니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            dw_listCard.Focus();
                            dw_listCard.SelectRow(dw_listCard.CurrentRow, false);
                            dw_listCard.SetRow(li_row);
                            dw_listCard.SelectRow(li_row, true);
                            dw_listCard.ScrollToRow(li_row);
                            dw_listCard.Focus();
                            dw_listCard.SetColumn("cardName");
                            return;
                        }
                    }

                    if (dw_listCard.GetItemString(li_row, "row_status") == "I")
                    {
                        if (isExistCardName(dw_listCard.GetItemString(li_row, "cardName"), 0))
                        {
                            MessageBox.Show("카드 이름이 중복됩니다.\r\n\r\n현재 사용중인 카드 또는 만기/해지중인 카드와 같은 이름의 카드가 있습니다.\r\n\r\n카드 이름을 편집하시고 저장하십시오.\r\n\r\n예) [ㅇㅇ 카드] 으로 2 개를 등록하신다면\r\n\r\n[ㅇㅇ 이름1 카드], [ㅇㅇ 이름2 카드] 등으로 카드 이름을 세분화하는 것을 권장드립니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            dw_listCard.Focus();
                            dw_listCard.SelectRow(dw_listCard.CurrentRow, false);
                            dw_listCard.SetRow(li_row);
                            dw_listCard.SelectRow(li_row, true);
                            dw_listCard.ScrollToRow(li_row);
                            dw_listCard.Focus();
                            dw_listCard.SetColumn("cardName");
                            return;
                        }
                    }
                    else if (isExistCardName(dw_listCard.GetItemString(li_row, "cardName"), Convert.ToInt32(dw_listCard.GetItemDouble(li_row, "cardid"))))
                    {
                        MessageBox.Show("카드 이름이 중복됩니다.\r\n\r\n현재 사용중인 카드 또는 만기/해지중인 카드와 같은 이름의 카드가 있습니다.\r\n\r\n카드 이름을 편집하시고 저장하십시오.\r\n\r\n예) [ㅇㅇ 카드] 으로 2 개를 등록하신다면\r\n\r\n[ㅇㅇ 이름1 카드], [ㅇㅇ 이름2 카드] 등으로 카드 이름을 세분화하는 것을 권장드립니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dw_listCard.Focus();
                        dw_listCard.SelectRow(dw_listCard.CurrentRow, false);
                        dw_listCard.SetRow(li_row);
                        dw_listCard.SelectRow(li_row, true);
                        dw_listCard.ScrollToRow(li_row);
                        dw_listCard.Focus();
                        dw_listCard.SetColumn("cardName");
                        return;
                    }
                }
            }

            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }

            //---------------------------
            for (li_row = 1; li_row < dw_listCard.DeletedCount + 1; li_row++)
            {
                // 실제 데이터베이스 테이블의 행 삭제
                ls_sql = " delete ";
                ls_sql = ls_sql + "		from cardTable ";
                ls_sql = ls_sql + "	where ";
                ls_sql = ls_sql + "		cardID = " + dw_listCard.GetItemDouble(li_row, "cardID", DataBuffer.Delete, true).ToString();
                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                oleDbCommand1.ExecuteNonQuery();
                oleDbCommand1.Dispose();

                // 삭제된 카드 목록 생성
                ls_sql = " insert into deletedNoteID ";
                ls_sql = ls_sql + "		(noteID, chk) ";
                ls_sql = ls_sql + "	values ";
                ls_sql = ls_sql + "		(" + dw_listCard.GetItemDouble(li_row, "cardID", DataBuffer.Delete, true).ToString() + ", 'cardTable') ";
                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                oleDbCommand1.ExecuteNonQuery();
                oleDbCommand1.Dispose();
            }


            double ld_value;

            // 9 is the cardType that readCard uses to select prepaid cards.
            ld_value = 9;
            for (li_row = 1; li_row < dw_listCard.RowCount + 1; li_row++)
            {
                if (dw_listCard.GetItemString(li_row, "row_status") == "I")
                {
                    //정렬 순서 찾기
                    ls_sql = " select ";
                    ls_sql = ls_sql + "		max (cardOrder) ";
                    ls_sql = ls_sql + " from ";
                    ls_sql = ls_sql + "		cardTable ";
                    oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                    try
                    {
                        li_order = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString()) + 1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                        li_order = 1;
                    }

                    oleDbCommand1.Dispose();

                    ls_sql = " insert ";
                    ls_sql = ls_sql + "	into cardTable ";
                    ls_sql = ls_sql + "		(cardMemo, cardName, cardOrder, cardCompany,cardType, cardNumber) ";
                    ls_sql = ls_sql + "	values ";
                    ls_sql = ls_sql + "		(@cardMemo, @cardName, @cardOrder, @cardCompany, @cardType, @cardNumber) ";

                    oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

                    // The mapping is written back in swapped form, matching readCard: display name
                    // into cardMemo, issuer text into cardName, and the starting amount into
                    // cardCompany.
                    oleDbCommand1.Parameters.Add("@cardMemo", dw_listCard.GetItemString(li_row, "cardname"));
                    oleDbCommand1.Parameters.Add("@cardName", dw_listCard.GetItemString(li_row, "cardcompany"));
                    oleDbCommand1.Parameters.Add("@cardOrder", li_order);
                    oleDbCommand1.Parameters.Add("@cardCompany", dw_listCard.GetItemDouble(li_row, "remainedmoney").ToString());
                    oleDbCommand1.Parameters.Add("@cardType", ld_value);
                    ls_temp = "****";
                    oleDbCommand1.Parameters.Add("@cardNumber", ls_temp);
                }
                else if (dw_listCard.GetItemString(li_row, "row_status") == "U")
                {
                    // The new stored base equals the old base plus however much the user changed
                    // the displayed balance. Example: base 10000, displayed 35000, edited to 40000
                    // gives 10000 + 40000 − 35000 = 15000, and readCard then shows 40000 again.
                    double ld_totalMoney = dw_listCard.GetItemDouble(li_row, "o_remainedmoney") + dw_listCard.GetItemDouble(li_row, "remainedmoney") - dw_listCard.GetItemDouble(li_row, "o_remainedmoney2");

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
                    oleDbCommand1.Parameters.Add("@cardMemo", dw_listCard.GetItemString(li_row, "cardname"));
                    oleDbCommand1.Parameters.Add("@cardCompany", ld_totalMoney);
                    oleDbCommand1.Parameters.Add("@cardName", dw_listCard.GetItemString(li_row, "cardcompany"));
                    oleDbCommand1.Parameters.Add("@cardStatus", dw_listCard.GetItemString(li_row, "cardStatus"));
                    oleDbCommand1.Parameters.Add("cardid", dw_listCard.GetItemDouble(li_row, "cardid"));
                }

                if (dw_listCard.GetItemString(li_row, "row_status") != "N")
                {
                    try
                    {
                        oleDbCommand1.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message);
                    }

                    oleDbCommand1.Dispose();
                }
            }

            oleDbConnection1.Close();

            readCard();

            for (li_row = 1; li_row < dw_listCard.RowCount + 1; li_row++)
            {
                dw_listCard.SetItemString(li_row, "row_status", "N");
            }

            ((uc_main)(this.Parent)).setStatus();
            MessageBox.Show("저장이 완료되었습니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Saves the ordinary card list. Cards with a credit type (cardtype above 1) need a billing
        /// day and all four period codes and days. Every card needs an issuer and a pay-bank.
        /// </summary>
        private void saveCardList()
        {
            String ls_sql;
            string ls_temp;
            int li_row, li_son;
            int li_order = 0;
            int li_year, li_month;
            String ls_date;

            li_year = DateTime.Now.Year;
            li_month = DateTime.Now.Month;
            ls_date = li_year.ToString() + "/" + li_month.ToString();

            //--------------------------
            dw_listCard.AcceptText();

            if (dw_listCard.FindRow("row_status = 'I'", 1, dw_listCard.RowCount) < 1 && dw_listCard.FindRow("row_status = 'U'", 1, dw_listCard.RowCount) < 1 && dw_listCard.DeletedCount < 1)
            {
                MessageBox.Show("저장할 내용이 없습니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //--------------------------
            for (li_row = 1; li_row < dw_listCard.RowCount + 1; li_row++)
            {
                // Rows with no card type are skipped in this loop. The isnull(cardtype) check
                // after the loop still rejects them.
                if (dw_listCard.IsItemNull(li_row, "cardtype"))
                {
                    continue;
                }

                if (dw_listCard.IsItemNull(li_row, "cardmemo"))
                {
                    MessageBox.Show("카드 이름이 입력되지 않은 카드가 있습니다.\r\n\r\n카드 이름은 가계부 입력할때 나오는 카드 목록에서 사용하는 이름입니다.\r\n\r\n카드 이름을 입력후 저장하십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (dw_listCard.GetItemString(li_row, "cardmemo").Trim() == "")
                {
                    MessageBox.Show("카드 이름이 입력되지 않은 카드가 있습니다.\r\n\r\n카드 이름은 가계부 입력할때 나오는 카드 목록에서 사용하는 이름입니다.\r\n\r\n카드 이름을 입력후 저장하십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (dw_listCard.GetItemDouble(li_row, "cardtype") == 2)
                {
                    if (dw_listCard.IsItemNull(li_row, "cardpaydate"))
                    {
                        MessageBox.Show("결제일을 설정하지않은 카드가 있습니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (dw_listCard.IsItemNull(li_row, "cardusefromddlb"))
                    {
                        MessageBox.Show("청구기간 시작 유형을 설정하지않은 카드가 있습니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (dw_listCard.IsItemNull(li_row, "cardusetoddlb"))
                    {
                        MessageBox.Show("청구기간 종료 유형을 설정하지않은 카드가 있습니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (dw_listCard.IsItemNull(li_row, "cardcashfromddlb"))
                    {
                        MessageBox.Show("현금서비스 시작 유형을 설정하지않은 카드가 있습니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (dw_listCard.IsItemNull(li_row, "cardcashtoddlb"))
                    {
                        MessageBox.Show("현금서비스 종료 유형을 설정하지않은 카드가 있습니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (dw_listCard.IsItemNull(li_row, "cardusefrom"))
                    {
                        MessageBox.Show("청구기간 시작일을 설정하지않은 카드가 있습니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (dw_listCard.IsItemNull(li_row, "carduseto"))
                    {
                        MessageBox.Show("청구기간 종료일을 설정하지않은 카드가 있습니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (dw_listCard.IsItemNull(li_row, "cardcashfrom"))
                    {
                        MessageBox.Show("현금서비스 시작일을 설정하지않은 카드가 있습니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (dw_listCard.IsItemNull(li_row, "cardcashto"))
                    {
                        MessageBox.Show("현금서비스 종료일을 설정하지않은 카드가 있습니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                if (dw_listCard.GetItemDouble(li_row, "cardtype") == 0)
                {
                    if (dw_listCard.FindRow("isnull(cardcompany)", 1, dw_listCard.RowCount) > 0)
                    {
                        MessageBox.Show("카드 회사가 설정되지 않은 카드가 있습니다.\r\n\r\n확인후 저장하십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                if (dw_listCard.GetItemDouble(li_row, "cardtype") == 0)
                {
                    if (dw_listCard.FindRow("isnull(cardpaybank)", 1, dw_listCard.RowCount) > 0)
                    {
                        MessageBox.Show("결제 은행이 지정되지 않은 카드가 있습니다.\r\n\r\n확인후 저장하십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }

            if (dw_listCard.FindRow("isnull(cardtype)", 1, dw_listCard.RowCount) > 0)
            {
                MessageBox.Show("카드 종류가 설정되지 않은 카드가 있습니다.\r\n\r\n확인후 저장하십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (dw_listCard.FindRow("isnull(cardcompany)", 1, dw_listCard.RowCount) > 0)
            {
                MessageBox.Show("카드 회사가 설정되지 않은 카드가 있습니다.\r\n\r\n확인후 저장하십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (dw_listCard.FindRow("isnull(cardpaydate) and cardtype > 1", 1, dw_listCard.RowCount) > 0)
            {
                MessageBox.Show("결제일이 입력되지 않은 신용 카드가 있습니다.\r\n\r\n확인후 저장하십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Only credit cards (cardtype > 1) need a pay day of 1-31; debit and check cards are saved with -1.
            if (dw_listCard.FindRow("(cardpaydate < 1 or cardpaydate > 31) and cardtype > 1", 1, dw_listCard.RowCount) > 0)
            {
                MessageBox.Show("결제일이 올바르게 입력되지 않은 신용 카드가 있습니다.\r\n\r\n확인후 저장하십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (dw_listCard.FindRow("isnull(cardpaybank)", 1, dw_listCard.RowCount) > 0)
            {
                MessageBox.Show("결제 은행이 지정되지 않은 카드가 있습니다.\r\n\r\n확인후 저장하십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            if (dw_listCard.RowCount > 0)
            {
                for (li_row = 1; li_row < dw_listCard.RowCount + 1; li_row++)
                {
                    ls_temp = dw_listCard.GetItemString(li_row, "cardMemo");
                    for (li_son = li_row + 1; li_son < dw_listCard.RowCount + 1; li_son++)
                    {
                        if (ls_temp == dw_listCard.GetItemString(li_son, "cardMemo"))
                        {
                            MessageBox.Show("카드 이름이 중복됩니다.\r\n\r\n현재 사용중인 카드 또는 만기/해지중인 카드와 같은 이름의 카드가 있습니다.\r\n\r\n카드 이름을 편집하시고 저장하십시오.\r\n\r\n예) [ㅇㅇ 카드] 으로 2 개를 등록하신다면\r\n\r\n[ㅇㅇ 이름1 카드], [ㅇㅇ 이름2 카드] 등으로 카드 이름을 세분화하는 것을 권장드립니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            dw_listCard.Focus();
                            dw_listCard.SelectRow(dw_listCard.CurrentRow, false);
                            dw_listCard.SetRow(li_row);
                            dw_listCard.SelectRow(li_row, true);
                            dw_listCard.ScrollToRow(li_row);
                            dw_listCard.Focus();
                            dw_listCard.SetColumn("cardMemo");
                            return;
                        }
                    }

                    if (dw_listCard.GetItemString(li_row, "row_status") == "I")
                    {
                        if (isExistCardName(dw_listCard.GetItemString(li_row, "cardMemo"), 0))
                        {
                            MessageBox.Show("카드 이름이 중복됩니다.\r\n\r\n현재 사용중인 카드 또는 만기/해지중인 카드와 같은 이름의 카드가 있습니다.\r\n\r\n카드 이름을 편집하시고 저장하십시오.\r\n\r\n예) [ㅇㅇ 카드] 으로 2 개를 등록하신다면\r\n\r\n[ㅇㅇ 이름1 카드], [ㅇㅇ 이름2 카드] 등으로 카드 이름을 세분화하는 것을 권장드립니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            dw_listCard.Focus();
                            dw_listCard.SelectRow(dw_listCard.CurrentRow, false);
                            dw_listCard.SetRow(li_row);
                            dw_listCard.SelectRow(li_row, true);
                            dw_listCard.ScrollToRow(li_row);
                            dw_listCard.Focus();
                            dw_listCard.SetColumn("cardMemo");
                            return;
                        }
                    }
                    else if (isExistCardName(dw_listCard.GetItemString(li_row, "cardMemo"), Convert.ToInt32(dw_listCard.GetItemDouble(li_row, "cardid"))))
                    {
                        MessageBox.Show("카드 이름이 중복됩니다.\r\n\r\n현재 사용중인 카드 또는 만기/해지중인 카드와 같은 이름의 카드가 있습니다.\r\n\r\n카드 이름을 편집하시고 저장하십시오.\r\n\r\n예) [ㅇㅇ 카드] 으로 2 개를 등록하신다면\r\n\r\n[ㅇㅇ 이름1 카드], [ㅇㅇ 이름2 카드] 등으로 카드 이름을 세분화하는 것을 권장드립니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dw_listCard.Focus();
                        dw_listCard.SelectRow(dw_listCard.CurrentRow, false);
                        dw_listCard.SetRow(li_row);
                        dw_listCard.SelectRow(li_row, true);
                        dw_listCard.ScrollToRow(li_row);
                        dw_listCard.Focus();
                        dw_listCard.SetColumn("cardMemo");
                        return;
                    }
                }
            }

            // Opened unconditionally. The early returns above never open it, so it is closed here.
            oleDbConnection1.Open();

            //---------------------------
            // 카드 목록에서 삭제된 행 삭제
            for (li_row = 1; li_row < dw_listCard.DeletedCount + 1; li_row++)
            {
                // 실제 데이터베이스 카드 테이블의 행 삭제
                ls_sql = " delete ";
                ls_sql = ls_sql + "		from cardTable ";
                ls_sql = ls_sql + "	where ";
                ls_sql = ls_sql + "		cardID = " + dw_listCard.GetItemDouble(li_row, "cardID", DataBuffer.Delete, true).ToString();
                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                oleDbCommand1.ExecuteNonQuery();
                oleDbCommand1.Dispose();

                // 삭제된 카드 목록 생성
                ls_sql = " insert into deletedNoteID ";
                ls_sql = ls_sql + "		(noteID, chk) ";
                ls_sql = ls_sql + "	values ";
                ls_sql = ls_sql + "		(" + dw_listCard.GetItemDouble(li_row, "cardID", DataBuffer.Delete, true).ToString() + ", 'cardTable') ";
                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                oleDbCommand1.ExecuteNonQuery();
                oleDbCommand1.Dispose();
            }

            //---------------------------그리드에 있는 자료를 저장
            for (li_row = 1; li_row < dw_listCard.RowCount + 1; li_row++)
            {
                // 저장할 카드가 새로 만든 카드라면 
                if (dw_listCard.GetItemString(li_row, "row_status") == "I")
                {
                    //정렬 순서 찾기
                    ls_sql = " select ";
                    ls_sql = ls_sql + "		max (cardOrder) ";
                    ls_sql = ls_sql + " from ";
                    ls_sql = ls_sql + "		cardTable ";
                    oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                    try
                    {
                        li_order = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString()) + 1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                        li_order = 1;
                    }

                    oleDbCommand1.Dispose();


                    ls_sql = " insert ";
                    ls_sql = ls_sql + "	into cardTable ";
                    ls_sql = ls_sql + "		(bankID, cardNumber, cardCompany, cardCashFrom, cardCashTo, ";
                    ls_sql = ls_sql + "		 cardDateFrom, cardDateTo, cardPayDay, cardExpireDate, cardType, cardMemo, cardOrder) ";
                    ls_sql = ls_sql + "	values ";
                    ls_sql = ls_sql + "		(@bankID, @cardNumber, @cardCompany, @cardCashFrom, @cardCashTo, ";
                    ls_sql = ls_sql + "		 @cardDateFrom, @cardDateTo, @cardPayDay, @cardExpireDate, @cardType, @cardMemo, @cardOrder) ";

                    oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

                    // 저장할 은행
                    oleDbCommand1.Parameters.Add("@bankID", dw_listCard.GetItemDouble(li_row, "cardpaybank"));

                    // 카드 번호
                    if (dw_listCard.IsItemNull(li_row, "cardnumber"))
                    {
                        oleDbCommand1.Parameters.Add("@cardNumber", " ");
                    }
                    else
                    {
                        // The number typed for a new card is stored with "*" appended. The update
                        // path below stores it unchanged.
                        oleDbCommand1.Parameters.Add("@cardNumber", dw_listCard.GetItemString(li_row, "cardnumber") + "*");
                    }

                    // 카드 회사
                    oleDbCommand1.Parameters.Add("@cardCompany", dw_listCard.GetItemDouble(li_row, "cardcompany"));

                    // 현금 서비스 시작 유형/일자
                    if (dw_listCard.GetItemDouble(li_row, "cardtype") > 1)
                    {
                        // Each period is stored as its one-character type code plus a two-digit
                        // day, for example day 5 becomes "05" after the code. readCard and
                        // dw_listCard_ItemChanged split the value back at that position.
                        ls_temp = dw_listCard.GetItemString(li_row, "cardcashfromddlb");
                        if (dw_listCard.GetItemDouble(li_row, "cardcashfrom") < 10)
                        {
                            ls_temp = ls_temp + "0" + dw_listCard.GetItemDouble(li_row, "cardcashfrom").ToString();
                        }
                        else
                        {
                            ls_temp = ls_temp + dw_listCard.GetItemDouble(li_row, "cardcashfrom").ToString();
                        }
                    }
                    else
                    {
                        ls_temp = " ";
                    }

                    oleDbCommand1.Parameters.Add("@cardCashFrom", ls_temp);

                    // 현금 서비스 종료 유형/일자
                    if (dw_listCard.GetItemDouble(li_row, "cardtype") > 1)
                    {
                        ls_temp = dw_listCard.GetItemString(li_row, "cardcashtoddlb");
                        if (dw_listCard.GetItemDouble(li_row, "cardcashto") < 10)
                        {
                            ls_temp = ls_temp + "0" + dw_listCard.GetItemDouble(li_row, "cardcashto").ToString();
                        }
                        else
                        {
                            ls_temp = ls_temp + dw_listCard.GetItemDouble(li_row, "cardcashto").ToString();
                        }
                    }
                    else
                    {
                        ls_temp = " ";
                    }

                    oleDbCommand1.Parameters.Add("@cardCashTo", ls_temp);

                    // 카드 사용 시작 유형/일자
                    if (dw_listCard.GetItemDouble(li_row, "cardtype") > 1)
                    {
                        ls_temp = dw_listCard.GetItemString(li_row, "cardusefromddlb");
                        if (dw_listCard.GetItemDouble(li_row, "cardusefrom") < 10)
                        {
                            ls_temp = ls_temp + "0" + dw_listCard.GetItemDouble(li_row, "cardusefrom").ToString();
                        }
                        else
                        {
                            ls_temp = ls_temp + dw_listCard.GetItemDouble(li_row, "cardusefrom").ToString();
                        }
                    }
                    else
                    {
                        ls_temp = " ";
                    }

                    oleDbCommand1.Parameters.Add("@cardDateFrom", ls_temp);

                    // 카드 사용 종료 유형/일자
                    if (dw_listCard.GetItemDouble(li_row, "cardtype") > 1)
                    {
                        ls_temp = dw_listCard.GetItemString(li_row, "cardusetoddlb");
                        if (dw_listCard.GetItemDouble(li_row, "carduseto") < 10)
                        {
                            ls_temp = ls_temp + "0" + dw_listCard.GetItemDouble(li_row, "carduseto").ToString();
                        }
                        else
                        {
                            ls_temp = ls_temp + dw_listCard.GetItemDouble(li_row, "carduseto").ToString();
                        }
                    }
                    else
                    {
                        ls_temp = " ";
                    }

                    oleDbCommand1.Parameters.Add("@cardDateTo", ls_temp);

                    // 카드 결제일
                    if (dw_listCard.GetItemDouble(li_row, "cardtype") > 1)
                    {
                        oleDbCommand1.Parameters.Add("@cardPayDay", dw_listCard.GetItemDouble(li_row, "cardpaydate"));
                    }
                    else
                    {
                        // Non-credit cards store −1 as the billing day and a single space for
                        // every period.
                        oleDbCommand1.Parameters.Add("@cardPayDay", -1);
                    }

                    // 카드 만기일
                    if (dw_listCard.GetItemDouble(li_row, "cardtype") > 0)
                    {
                        if (dw_listCard.IsItemNull(li_row, "cardexpire"))
                        {
                            oleDbCommand1.Parameters.Add("@cardExpireDate", " ");
                        }
                        else
                            if (dw_listCard.GetItemString(li_row, "cardexpire").Trim() == "")
                            {
                                oleDbCommand1.Parameters.Add("@cardExpireDate", " ");
                            }
                            else
                            {
                                oleDbCommand1.Parameters.Add("@cardExpireDate", dw_listCard.GetItemString(li_row, "cardexpire"));
                            }
                    }
                    else
                    {
                        oleDbCommand1.Parameters.Add("@cardExpireDate", " ");
                    }

                    // 카드 종류
                    oleDbCommand1.Parameters.Add("@cardType", dw_listCard.GetItemDouble(li_row, "cardtype"));

                    // 카드 기타 사항
                    if (dw_listCard.IsItemNull(li_row, "cardmemo") || dw_listCard.GetItemString(li_row, "cardMemo") == "")
                    {
                        oleDbCommand1.Parameters.Add("@cardMemo", " ");
                    }
                    else
                    {
                        oleDbCommand1.Parameters.Add("@cardMemo", dw_listCard.GetItemString(li_row, "cardMemo"));
                    }

                    // 카드 정렬 순서
                    oleDbCommand1.Parameters.Add("@cardOrder", li_order);

                    try
                    {
                        oleDbCommand1.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message);
                    }

                    oleDbCommand1.Dispose();
                }
                else if (dw_listCard.GetItemString(li_row, "row_status") == "U")
                {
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

                    // 저장할 은행
                    oleDbCommand1.Parameters.Add("@bankID", dw_listCard.GetItemDouble(li_row, "cardpaybank"));

                    // 카드 번호
                    oleDbCommand1.Parameters.Add("@cardNumber", dw_listCard.GetItemString(li_row, "cardnumber"));

                    // 카드 회사
                    oleDbCommand1.Parameters.Add("@cardCompany", dw_listCard.GetItemDouble(li_row, "cardcompany"));

                    // 현금 서비스 시작 유형/일자
                    if (dw_listCard.GetItemDouble(li_row, "cardtype") > 1)
                    {
                        ls_temp = dw_listCard.GetItemString(li_row, "cardcashfromddlb");
                        if (dw_listCard.GetItemDouble(li_row, "cardcashfrom") < 10)
                        {
                            ls_temp = ls_temp + "0" + dw_listCard.GetItemDouble(li_row, "cardcashfrom").ToString();
                        }
                        else
                        {
                            ls_temp = ls_temp + dw_listCard.GetItemDouble(li_row, "cardcashfrom").ToString();
                        }
                    }
                    else
                    {
                        ls_temp = " ";
                    }

                    oleDbCommand1.Parameters.Add("@cardCashFrom", ls_temp);

                    // 현금 서비스 종료 유형/일자
                    if (dw_listCard.GetItemDouble(li_row, "cardtype") > 1)
                    {
                        ls_temp = dw_listCard.GetItemString(li_row, "cardcashtoddlb");
                        if (dw_listCard.GetItemDouble(li_row, "cardcashto") < 10)
                        {
                            ls_temp = ls_temp + "0" + dw_listCard.GetItemDouble(li_row, "cardcashto").ToString();
                        }
                        else
                        {
                            ls_temp = ls_temp + dw_listCard.GetItemDouble(li_row, "cardcashto").ToString();
                        }
                    }
                    else
                    {
                        ls_temp = " ";
                    }

                    oleDbCommand1.Parameters.Add("@cardCashTo", ls_temp);

                    // 카드 사용 시작 유형/일자
                    if (dw_listCard.GetItemDouble(li_row, "cardtype") > 1)
                    {
                        ls_temp = dw_listCard.GetItemString(li_row, "cardusefromddlb");
                        if (dw_listCard.GetItemDouble(li_row, "cardusefrom") < 10)
                        {
                            ls_temp = ls_temp + "0" + dw_listCard.GetItemDouble(li_row, "cardusefrom").ToString();
                        }
                        else
                        {
                            ls_temp = ls_temp + dw_listCard.GetItemDouble(li_row, "cardusefrom").ToString();
                        }
                    }
                    else
                    {
                        ls_temp = " ";
                    }

                    oleDbCommand1.Parameters.Add("@cardDateFrom", ls_temp);

                    // 카드 사용 종료 유형/일자
                    if (dw_listCard.GetItemDouble(li_row, "cardtype") > 1)
                    {
                        ls_temp = dw_listCard.GetItemString(li_row, "cardusetoddlb");
                        if (dw_listCard.GetItemDouble(li_row, "carduseto") < 10)
                        {
                            ls_temp = ls_temp + "0" + dw_listCard.GetItemDouble(li_row, "carduseto").ToString();
                        }
                        else
                        {
                            ls_temp = ls_temp + dw_listCard.GetItemDouble(li_row, "carduseto").ToString();
                        }
                    }
                    else
                    {
                        ls_temp = " ";
                    }

                    oleDbCommand1.Parameters.Add("@cardDateTo", ls_temp);

                    // 카드 결제일
                    if (dw_listCard.GetItemDouble(li_row, "cardtype") > 1)
                    {
                        oleDbCommand1.Parameters.Add("@cardPayDay", dw_listCard.GetItemDouble(li_row, "cardpaydate"));
                    }
                    else
                    {
                        oleDbCommand1.Parameters.Add("@cardPayDay", -1);
                    }

                    // 카드 만기일
                    if (dw_listCard.GetItemDouble(li_row, "cardtype") > 0)
                    {
                        oleDbCommand1.Parameters.Add("@cardExpireDate", dw_listCard.GetItemString(li_row, "cardexpire"));
                    }
                    else
                    {
                        oleDbCommand1.Parameters.Add("@cardExpireDate", " ");
                    }

                    // 카드 종류
                    oleDbCommand1.Parameters.Add("@cardType", dw_listCard.GetItemDouble(li_row, "cardtype"));

                    // 카드 기타 사항
                    if (dw_listCard.IsItemNull(li_row, "cardmemo") || dw_listCard.GetItemString(li_row, "cardMemo") == "")
                    {
                        oleDbCommand1.Parameters.Add("@cardMemo", " ");
                    }
                    else
                    {
                        oleDbCommand1.Parameters.Add("@cardMemo", dw_listCard.GetItemString(li_row, "cardMemo"));
                    }

                    // 카드 상용 여부
                    oleDbCommand1.Parameters.Add("@cardStatus", dw_listCard.GetItemString(li_row, "cardStatus"));

                    // 카드 id
                    oleDbCommand1.Parameters.Add("cardid", dw_listCard.GetItemDouble(li_row, "cardid"));

                    try
                    {
                        oleDbCommand1.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message);
                    }

                    oleDbCommand1.Dispose();
                }
            }

            oleDbConnection1.Close();

            readCard();

            for (li_row = 1; li_row < dw_listCard.RowCount + 1; li_row++)
            {
                dw_listCard.SetItemString(li_row, "row_status", "N");
            }

            MessageBox.Show("저장이 완료되었습니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Handles edits in the card list. Changing the issuer clears the billing fields and
        /// reloads the billing days. Changing the pay-bank of a saved card can move that card's
        /// transactions to the new account. Changing the billing day fills the four period fields
        /// from the issuer table. Every edit then marks the row "U" unless it is "I".
        /// </summary>
        private void dw_listCard_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {
            if (comboBoxCardType.SelectedIndex == 0)
            {
                if (e.ColumnName == "cardcompany")
                {
                    // The old billing day and periods belong to the previous issuer, so they are
                    // cleared before that issuer's day list is replaced.
                    dw_listCard.SetItemNull(e.RowNumber, "cardpaydate");
                    dw_listCard.SetItemNull(e.RowNumber, "cardcashfromddlb");
                    dw_listCard.SetItemNull(e.RowNumber, "cardcashtoddlb");
                    dw_listCard.SetItemNull(e.RowNumber, "cardusefromddlb");
                    dw_listCard.SetItemNull(e.RowNumber, "cardusetoddlb");
                    dw_listCard.SetItemNull(e.RowNumber, "cardcashfrom");
                    dw_listCard.SetItemNull(e.RowNumber, "cardcashto");
                    dw_listCard.SetItemNull(e.RowNumber, "cardusefrom");
                    dw_listCard.SetItemNull(e.RowNumber, "carduseto");
                    makePayDay(e.Data);
                }

                if (e.ColumnName == "cardpaybank")
                {
                    if(dw_listCard.GetItemString(dw_listCard.CurrentRow, "row_status") != "I")
                    {
                        FormSetCardChangeBank win = new FormSetCardChangeBank();
                        win.ShowDialog();

                        // Transactions for this card dated on or after the chosen day move from
                        // the original pay-bank ("o_bank") to the new one, and the card's bankID
                        // is written at once, before Save is pressed.
                        if(win.checkApply())
                        {
                            Int32 li_bankOld = Convert.ToInt32(dw_listCard.GetItemDouble(dw_listCard.CurrentRow, "o_bank"));
                            Int32 li_bankNew = Convert.ToInt32(e.Data.ToString());
                            String as_updateDay = win.getDate();
                            String ls_sql;

                            if (oleDbConnection1.State == ConnectionState.Closed)
                            {
                                oleDbConnection1.Open();
                            }

                            ls_sql = " update ";
                            ls_sql = ls_sql + "		bankDetail ";
                            ls_sql = ls_sql + "	set ";
                            ls_sql = ls_sql + "		n_share = 'U', ";
                            ls_sql = ls_sql + "		bankid = " + li_bankNew.ToString();
                            ls_sql = ls_sql + "	where ";
                            ls_sql = ls_sql + "		bankid = " + li_bankOld.ToString();
                            ls_sql = ls_sql + "		and cardid = " + dw_listCard.GetItemDouble(dw_listCard.CurrentRow, "cardid").ToString();
                            // The concatenated "yyyyMMdd" is compared as text with the date
                            // returned by the dialog, so that date must use the same zero-padded
                            // form.
                            ls_sql = ls_sql + "		and bankDate + bankDateDay >= @updateDay";
                            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                            oleDbCommand1.Parameters.Add("@updateDay", as_updateDay);
                            oleDbCommand1.ExecuteNonQuery();
                            oleDbCommand1.Dispose();

                            //-----------------------
                            ls_sql = " update ";
                            ls_sql = ls_sql + "		cardTable ";
                            ls_sql = ls_sql + "	set ";
                            ls_sql = ls_sql + "		bankID = " + li_bankNew.ToString();
                            ls_sql = ls_sql + "	where ";
                            ls_sql = ls_sql + "		cardid = " + dw_listCard.GetItemDouble(dw_listCard.CurrentRow, "cardid").ToString();
                            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                            oleDbCommand1.ExecuteNonQuery();
                            oleDbCommand1.Dispose();

                            oleDbConnection1.Close();

                            MessageBox.Show("요청하신 통장으로 결제금 정보를 조정하였습니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }

                    
                }

                if (e.ColumnName == "cardpaydate")
                {
                    if (dw_listCard.GetItemString(dw_listCard.CurrentRow, "row_status") != "I")
                    {
                        MessageBox.Show("카드 결제일 변경시 기존에 저장된 자료들의 결제일은 그대로 유지되고 새로 입력 또는 정정되는 자료에 대해서만 변경된 결제일이 적용됩니다.\r\n\r\n정확한 결제금 관리를 위해 기존에 저장된 카드 지출들의 결제일을 조정 또는 결제금을 조정을 하셔야합니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    if (dw_listCard.IsItemNull(e.RowNumber, "cardcompany"))
                    {
                        MessageBox.Show("카드 회사를 우선 선택해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dw_listCard.SetColumn("cardcompany");
                        return;
                    }

                    int li_payday = Convert.ToInt32(e.Data);
                    if (li_payday < 1 || li_payday > 31)
                    {
                        MessageBox.Show("결제일은 1~31 사이의 숫자를 입력하셔야합니다.\r\n\r\n확인후 다시 입력해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dw_listCard.SetColumn("cardpaydate");
                        // Rejecting the change makes the DataWindow keep the previous value for
                        // days outside 1 to 31.
                        e.Action = ItemChangedAction.Reject;
                        return;
                    }
                    //---------------------------------
                    oleDbConnection2.Open();
                    String ls_sql;

                    ls_sql = " select ";
                    ls_sql = ls_sql + "		cardCashFrom, cardCashTo, cardUseFrom, cardUseTo ";
                    ls_sql = ls_sql + "	from ";
                    ls_sql = ls_sql + "		cardPayInformation ";
                    ls_sql = ls_sql + "	where ";
                    // Looks up the default periods for this issuer and billing day. When there is
                    // no matching row the period fields keep whatever they held, which is null
                    // after an issuer change.
                    ls_sql = ls_sql + "		cardCompany = " + dw_listCard.GetItemDouble(e.RowNumber, "cardcompany").ToString();
                    ls_sql = ls_sql + "		and payDay = " + li_payday.ToString();

                    oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);

                    OleDbDataReader reader;
                    reader = oleDbCommand1.ExecuteReader();
                    while (reader.Read())
                    {
                        dw_listCard.SetItemString(e.RowNumber, "cardcashfromddlb", reader.GetString(0).Substring(0, 1));
                        dw_listCard.SetItemString(e.RowNumber, "cardcashtoddlb", reader.GetString(1).Substring(0, 1));
                        dw_listCard.SetItemString(e.RowNumber, "cardusefromddlb", reader.GetString(2).Substring(0, 1));
                        dw_listCard.SetItemString(e.RowNumber, "cardusetoddlb", reader.GetString(3).Substring(0, 1));
                        dw_listCard.SetItemDouble(e.RowNumber, "cardcashfrom", Convert.ToInt32(reader.GetString(0).Substring(1, 2)));
                        dw_listCard.SetItemDouble(e.RowNumber, "cardcashto", Convert.ToInt32(reader.GetString(1).Substring(1, 2)));
                        dw_listCard.SetItemDouble(e.RowNumber, "cardusefrom", Convert.ToInt32(reader.GetString(2).Substring(1, 2)));
                        dw_listCard.SetItemDouble(e.RowNumber, "carduseto", Convert.ToInt32(reader.GetString(3).Substring(1, 2)));
                    }

                    reader.Close();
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

        /// <summary>
        /// Before a pay-bank is chosen, warns when no active account exists. While the billing-day
        /// column takes focus, it reloads that column's dropdown for the row's issuer, because the
        /// child list holds only one issuer's days at a time.
        /// </summary>
        private void dw_listCard_ItemFocusChanged(object sender, ItemFocusChangedEventArgs e)
        {
            if (comboBoxCardType.SelectedIndex == 0)
            {
                if (e.ColumnName == "cardpaybank")
                {
                    if (ii_bankCount == 0)
                    {
                        MessageBox.Show("등록된 통장이 없습니다.\r\n\r\n[통장 등록] 을 클릭하여 통장을 우선 등록해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
            }

            // Checked after the pay-bank warning, so that warning can still appear during a load.
            if (ib_retrieve) return;

            if (e.ColumnName == "cardpaydate")
            {
                dw_listCard.AcceptText();
                if (!dw_listCard.IsItemNull(e.RowNumber, "cardcompany"))
                {
                    makePayDay(dw_listCard.GetItemDouble(e.RowNumber, "cardcompany").ToString());
                }
                else
                {
                    MessageBox.Show("목록의 좌측에서 [카드회사] 를 먼저 선택해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Prepaid cards (index 1) open the recharge manager and reload when it reports a save.
        /// Ordinary cards open the payment manager, which needs a saved card ID and the parent's
        /// current day.
        /// </summary>
        private void labelPayManager_Click(object sender, EventArgs e)
        {
            if (comboBoxCardType.SelectedIndex == 1)
            {
                if (dw_listCard.CurrentRow < 1)
                {
                    MessageBox.Show("결제 관리하려는 카드를 선택 또는 등록해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (dw_listCard.RowCount > 0)
                {
                    FormRechargeCardManager win = new FormRechargeCardManager(Convert.ToInt32(dw_listCard.GetItemDouble(dw_listCard.CurrentRow, "cardid")));
                    win.ShowDialog();

                    if (win.checkSaved())
                    {
                        ((uc_main)(this.Parent)).setStatus();
                        readCard();
                    }
                }
            }
            else
            {
                if (dw_listCard.CurrentRow < 1)
                {
                    MessageBox.Show("결제 관리하려는 카드를 선택 또는 등록해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (dw_listCard.GetItemString(dw_listCard.CurrentRow, "row_status") == "I")
                {
                    MessageBox.Show("새로 추가한 카드를 우선 저장하셔야합니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int li_id = Convert.ToInt32(dw_listCard.GetItemDouble(dw_listCard.CurrentRow, "cardid"));
                String ls_nowDay = ((uc_main)this.Parent).getNowDay();

                FormCardPayManager win = new FormCardPayManager(li_id, ls_nowDay);
                win.ShowDialog();
                ((uc_main)(this.Parent)).setStatus();
            }

            
        }

        private void labelRechargeManager_Click(object sender, EventArgs e)
        {
            if (dw_listCard.CurrentRow < 1)
            {
                MessageBox.Show("충전 관리하려는 카드를 선택 또는 등록해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (dw_listCard.IsItemNull(dw_listCard.CurrentRow, "cardid"))
            {
                MessageBox.Show("충전 카드 등록후 [저장] 버튼을 먼저 누르시고나서 [충전관리]를 클릭해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (dw_listCard.GetItemDouble(dw_listCard.CurrentRow, "cardid") == 0)
            {
                MessageBox.Show("충전 카드 등록후 [저장] 버튼을 먼저 누르시고나서 [충전관리]를 클릭해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            FormRechargeManager win = new FormRechargeManager(dw_listCard.GetItemString(dw_listCard.CurrentRow, "cardName"), Convert.ToInt32(dw_listCard.GetItemDouble(dw_listCard.CurrentRow, "cardid")));
            win.ShowDialog();

            if (win.checkSaved())
            {
                ((uc_main)(this.Parent)).setStatus();
                readCard();
            }
        }

        private void labelBankDetail_Click(object sender, EventArgs e)
        {
            if (dw_listBank.CurrentRow < 1)
            {
                MessageBox.Show("입출금 내역을 관리할 통장을 선택 또는 등록해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (dw_listBank.IsItemNull(dw_listBank.CurrentRow, "bankid"))
            {
                MessageBox.Show("통장 등록후 [저장] 버튼을 먼저 누르시고나서 [입출금 관리]를 클릭해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (dw_listBank.GetItemDouble(dw_listBank.CurrentRow, "bankid") == 0)
            {
                MessageBox.Show("통장 등록후 [저장] 버튼을 먼저 누르시고나서 [입출금 관리]를 클릭해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The detail window is modeless. Its saveAndLoad event calls back into
            // readBankAndStatus, so the list and the status bar are refreshed after it saves.
            FormAPBankDetail win = new FormAPBankDetail(Convert.ToInt32(dw_listBank.GetItemDouble(dw_listBank.CurrentRow, "bankid")), Convert.ToInt32(dw_listBank.GetItemDouble(dw_listBank.CurrentRow, "accountType")), dw_listBank.GetItemString(dw_listBank.CurrentRow, "bankName"));
            
            win.saveAndLoad += new EventHandler(readBankAndStatus);

            win.Show();
        }

        public void readBankAndStatus(Object sender, System.EventArgs e)
        {
            ((uc_main)(this.Parent)).setStatus();
            readBank();
            return;
        }
        public void readCardAndStatus(Object sender, System.EventArgs e)
        {
            ((uc_main)(this.Parent)).setStatus();
            readCard();
            return;
        }


        private void labelCardDetail_Click(object sender, EventArgs e)
        {
            if (dw_listCard.CurrentRow < 1)
            {
                MessageBox.Show("승인 내역을 관리할 카드를 선택 또는 등록해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (dw_listCard.IsItemNull(dw_listCard.CurrentRow, "cardid"))
            {
                MessageBox.Show("카드 등록후 [저장] 버튼을 먼저 누르시고나서 [승인 내역]을 클릭해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (dw_listCard.GetItemDouble(dw_listCard.CurrentRow, "cardid") == 0)
            {
                MessageBox.Show("카드 등록후 [저장] 버튼을 먼저 누르시고나서 [승인 내역]을 클릭해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Int32 li_card = 0;
            Int32 li_recharge = 0;
            String ls_name = "";

            // The detail window gets the ID in the ordinary-card argument or the prepaid argument
            // and leaves the other at 0. Which one is filled tells it the card kind.
            if (comboBoxCardType.SelectedIndex == 0)
            {
                li_card = Convert.ToInt32(dw_listCard.GetItemDouble(dw_listCard.CurrentRow, "cardid"));
                ls_name = dw_listCard.GetItemString(dw_listCard.CurrentRow, "cardMemo");
            }
            else
            {
                li_recharge = Convert.ToInt32(dw_listCard.GetItemDouble(dw_listCard.CurrentRow, "cardid"));
                ls_name = dw_listCard.GetItemString(dw_listCard.CurrentRow, "cardName");
            }

            FormAPCardDetail win = new FormAPCardDetail(li_card, ls_name, li_recharge);
            win.saveAndLoad += new EventHandler(readCardAndStatus);

            win.Show();
        }

        private void radioButtonBankY_CheckedChanged(object sender, EventArgs e)
        {
            readBank();
        }

        private void labelPrint_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("통장 목록을 출력하시겠습니까 ?", "유리트", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                dw_listBank.PrintDialog();
            }
            if (MessageBox.Show("카드 목록을 출력하시겠습니까 ?", "유리트", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                dw_listCard.PrintDialog();
            }
        }

        /// <summary>
        /// Moves the selected account to the top by rotating orders. Each row above it takes the
        /// order of the row below, and the moved row takes the first row's order. Example: orders
        /// 1, 2, 3, 4 with row 3 moved become 2, 3, 1, 4, and they sort as row 3, 1, 2, 4 after the
        /// reload.
        /// </summary>
        private void menuItemBankMoveTop_Click(object sender, EventArgs e)
        {
            Int32 li_row = dw_listBank.CurrentRow;
            int li_scan;
            double ld_value;

            if (dw_listBank.RowCount < 1)
            {
                return;
            }

            if (li_row < 1)
            {
                MessageBox.Show("이동하실 통장을 마우스 왼쪽 버튼으로 먼저 선택후\r\n\r\n마우스 오른쪽 버튼을 클릭하세요.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            

            if (li_row == 1)
            {
                return;
            }

            if (dw_listBank.RowCount == 1)
            {
                return;
            }

            dw_listBank.AcceptText();

            // Reordering writes straight to the database and then reloads, so unsaved inserts or
            // edits would be lost. They must be saved first.
            if(dw_listBank.FindRow("row_status = 'I' or row_status = 'U'", 1, dw_listBank.RowCount) > 0)
            {
                MessageBox.Show("통장 정보를 우선 저장해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            
            li_scan = 1;
            ld_value = dw_listBank.GetItemDouble(li_scan, "bankOrder");

            for(int li_row2 = 1 ; li_row2 < li_row ; li_row2++)
            {
                dw_listBank.SetItemDouble(li_row2, "bankOrder", dw_listBank.GetItemDouble(li_row2 + 1, "bankOrder"));
                dw_listBank.SetItemString(li_row2, "row_status", "U");
            }
            dw_listBank.SetItemDouble(li_row, "bankOrder", ld_value);
            dw_listBank.SetItemString(li_row, "row_status", "U");

            if (dw_listBank.CurrentRow > 0) dw_listBank.SelectRow(dw_listBank.CurrentRow, false);

            saveBankListOrder();

            dw_listBank.SetRow(1);
            dw_listBank.SelectRow(1, true);
        }

        private void menuItemBankMoveUp_Click(object sender, EventArgs e)
        {
            int li_row = dw_listBank.CurrentRow;
            double ld_value;

            if (dw_listBank.RowCount < 1)
            {
                return;
            }

            if (li_row < 1)
            {
                MessageBox.Show("이동하실 통장을 마우스 왼쪽 버튼으로 먼저 선택후\r\n\r\n마우스 오른쪽 버튼을 클릭하세요.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (li_row == 1)
            {
                return;
            }

            if (dw_listBank.RowCount == 1)
            {
                return;
            }

            dw_listBank.AcceptText();
            if (dw_listBank.FindRow("row_status = 'I' or row_status = 'U'", 1, dw_listBank.RowCount) > 0)
            {
                MessageBox.Show("통장 정보를 우선 저장해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Moving up one step swaps the bankOrder of the row with the one above. Only those two
            // rows are marked "U".
            int li_temp = li_row - 1;
            ld_value = dw_listBank.GetItemDouble(li_row, "bankOrder");

            dw_listBank.SetItemDouble(li_row, "bankOrder", dw_listBank.GetItemDouble(li_temp, "bankOrder"));
            dw_listBank.SetItemDouble(li_temp, "bankOrder", ld_value);
            dw_listBank.SetItemString(li_row, "row_status", "U");
            dw_listBank.SetItemString(li_temp, "row_status", "U");

            if (dw_listBank.CurrentRow > 0) dw_listBank.SelectRow(dw_listBank.CurrentRow, false);

            saveBankListOrder();

            dw_listBank.SetRow(li_temp);
            dw_listBank.SelectRow(li_temp, true);
        }

        private void menuItemBankMoveDown_Click(object sender, EventArgs e)
        {
            int li_row = dw_listBank.CurrentRow;
            double ld_value;

            if (dw_listBank.RowCount < 1)
            {
                return;
            }
            if (li_row < 1)
            {
                MessageBox.Show("이동하실 통장을 마우스 왼쪽 버튼으로 먼저 선택후\r\n\r\n마우스 오른쪽 버튼을 클릭하세요.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (li_row == dw_listBank.RowCount)
            {
                return;
            }

            if (dw_listBank.RowCount == 1)
            {
                return;
            }

            dw_listBank.AcceptText();
            if (dw_listBank.FindRow("row_status = 'I' or row_status = 'U'", 1, dw_listBank.RowCount) > 0)
            {
                MessageBox.Show("통장 정보를 우선 저장해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            int li_temp = li_row + 1;
            ld_value = dw_listBank.GetItemDouble(li_row, "bankOrder");

            dw_listBank.SetItemDouble(li_row, "bankOrder", dw_listBank.GetItemDouble(li_temp, "bankOrder"));
            dw_listBank.SetItemDouble(li_temp, "bankOrder", ld_value);
            dw_listBank.SetItemString(li_row, "row_status", "U");
            dw_listBank.SetItemString(li_temp, "row_status", "U");

            if (dw_listBank.CurrentRow > 0) dw_listBank.SelectRow(dw_listBank.CurrentRow, false);

            saveBankListOrder();

            dw_listBank.SetRow(li_temp);
            dw_listBank.SelectRow(li_temp, true);

            return;
        }

        private void menuItemBankMoveBottom_Click(object sender, EventArgs e)
        {
            Int32 li_row = dw_listBank.CurrentRow;
            Int32 li_scan;
            double ld_value;

            if (dw_listBank.RowCount < 1)
            {
                return;
            }
            if (li_row < 1)
            {
                MessageBox.Show("이동하실 통장을 마우스 왼쪽 버튼으로 먼저 선택후\r\n\r\n마우스 오른쪽 버튼을 클릭하세요.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (li_row == dw_listBank.RowCount)
            {
                return;
            }

            if (dw_listBank.RowCount == 1)
            {
                return;
            }

            dw_listBank.AcceptText();
            if (dw_listBank.FindRow("row_status = 'I' or row_status = 'U'", 1, dw_listBank.RowCount) > 0)
            {
                MessageBox.Show("통장 정보를 우선 저장해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The mirror of moving to the top: each row below takes the order of the row above it,
            // and the moved row takes the last row's order.
            li_scan = dw_listBank.RowCount;
            ld_value = dw_listBank.GetItemDouble(li_scan, "bankOrder");
            for (int li_row2 = li_scan; li_row2 > li_row; li_row2--)
            {
                dw_listBank.SetItemDouble(li_row2, "bankOrder", dw_listBank.GetItemDouble(li_row2 - 1, "bankOrder"));
                dw_listBank.SetItemString(li_row2, "row_status", "U");
            }
            dw_listBank.SetItemDouble(li_row, "bankOrder", ld_value);
            dw_listBank.SetItemString(li_row, "row_status", "U");

            if (dw_listBank.CurrentRow > 0) dw_listBank.SelectRow(dw_listBank.CurrentRow, false);

            saveBankListOrder();

            dw_listBank.SetRow(dw_listBank.RowCount);
            dw_listBank.SelectRow(dw_listBank.RowCount, true);
        }

        /// <summary>
        /// Writes bankOrder for every "U" row and reloads. "I" rows build no command; the move
        /// handlers refuse to run while any exist, so none reach this loop.
        /// </summary>
        private void saveBankListOrder()
        {
            dw_listBank.AcceptText();

            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }

            String ls_sql;
            for (int li_row = 1; li_row < dw_listBank.RowCount + 1; li_row++)
            {
                // 저장할 은행이 새로 만든 은행이라면 

                if (dw_listBank.GetItemString(li_row, "row_status") == "I")
                {
                    
                }
                else if (dw_listBank.GetItemString(li_row, "row_status") == "U")
                {
                    ls_sql = " update ";
                    ls_sql = ls_sql + "		bankTable ";
                    ls_sql = ls_sql + "	set ";
                    ls_sql = ls_sql + "		n_share = 'U', ";
                    ls_sql = ls_sql + "		bankOrder = @bankOrder ";
                    ls_sql = ls_sql + "	where ";
                    ls_sql = ls_sql + "		bankID = @bankID ";
                    oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                    oleDbCommand1.Parameters.Add("@bankOrder", dw_listBank.GetItemDouble(li_row, "bankOrder"));
                    oleDbCommand1.Parameters.Add("@bankID", dw_listBank.GetItemDouble(li_row, "bankID"));
                }

                if (dw_listBank.GetItemString(li_row, "row_status") != "N")
                {
                    try
                    {
                        oleDbCommand1.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message);
                    }

                    oleDbCommand1.Dispose();
                }
            }

            oleDbConnection1.Close();

            // readBank resets the list and thereby clears the "U" flags set by the move handlers.
            readBank();
        }







        private void menuItemCardMoveTop_Click(object sender, EventArgs e)
        {
            Int32 li_row = dw_listCard.CurrentRow;
            int li_scan;
            double ld_value;


            if (dw_listCard.RowCount < 1)
            {
                return;
            }

            if (li_row < 1)
            {
                MessageBox.Show("이동하실 카드를 마우스 왼쪽 버튼으로 먼저 선택후\r\n\r\n마우스 오른쪽 버튼을 클릭하세요.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (li_row == 1)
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
                MessageBox.Show("카드 정보를 우선 저장해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            li_scan = 1;
            ld_value = dw_listCard.GetItemDouble(li_scan, "cardOrder");

            for (int li_row2 = 1; li_row2 < li_row; li_row2++)
            {
                dw_listCard.SetItemDouble(li_row2, "cardOrder", dw_listCard.GetItemDouble(li_row2 + 1, "cardOrder"));
                dw_listCard.SetItemString(li_row2, "row_status", "U");
            }

            dw_listCard.SetItemDouble(li_row, "cardOrder", ld_value);
            dw_listCard.SetItemString(li_row, "row_status", "U");

            if (dw_listCard.CurrentRow > 0) dw_listCard.SelectRow(dw_listCard.CurrentRow, false);

            saveCardListOrder();

            dw_listCard.SetRow(1);
            dw_listCard.SelectRow(1, true);
        }

        private void menuItemCardMoveUp_Click(object sender, EventArgs e)
        {
            int li_row = dw_listCard.CurrentRow;
            double ld_value;

            if (dw_listCard.RowCount < 1)
            {
                return;
            }

            if (li_row < 1)
            {
                MessageBox.Show("이동하실 카드를 마우스 왼쪽 버튼으로 먼저 선택후\r\n\r\n마우스 오른쪽 버튼을 클릭하세요.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (li_row == 1)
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
                MessageBox.Show("카드 정보를 우선 저장해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            int li_temp = li_row - 1;
            ld_value = dw_listCard.GetItemDouble(li_row, "cardOrder");

            dw_listCard.SetItemDouble(li_row, "cardOrder", dw_listCard.GetItemDouble(li_temp, "cardOrder"));
            dw_listCard.SetItemDouble(li_temp, "cardOrder", ld_value);
            dw_listCard.SetItemString(li_row, "row_status", "U");
            dw_listCard.SetItemString(li_temp, "row_status", "U");

            if (dw_listCard.CurrentRow > 0) dw_listCard.SelectRow(dw_listCard.CurrentRow, false);

            saveCardListOrder();

            dw_listCard.SetRow(li_temp);
            dw_listCard.SelectRow(li_temp, true);
        }

        private void menuItemCardMoveDown_Click(object sender, EventArgs e)
        {
            int li_row = dw_listCard.CurrentRow;
            double ld_value;

            if (dw_listCard.RowCount < 1)
            {
                return;
            }

            if (li_row < 1)
            {
                MessageBox.Show("이동하실 카드를 마우스 왼쪽 버튼으로 먼저 선택후\r\n\r\n마우스 오른쪽 버튼을 클릭하세요.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (li_row == dw_listCard.RowCount)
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
                MessageBox.Show("카드 정보를 우선 저장해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            int li_temp = li_row + 1;
            ld_value = dw_listCard.GetItemDouble(li_row, "cardOrder");

            dw_listCard.SetItemDouble(li_row, "cardOrder", dw_listCard.GetItemDouble(li_temp, "cardOrder"));
            dw_listCard.SetItemDouble(li_temp, "cardOrder", ld_value);
            dw_listCard.SetItemString(li_row, "row_status", "U");
            dw_listCard.SetItemString(li_temp, "row_status", "U");

            if (dw_listCard.CurrentRow > 0) dw_listCard.SelectRow(dw_listCard.CurrentRow, false);

            saveCardListOrder();

            dw_listCard.SetRow(li_temp);
            dw_listCard.SelectRow(li_temp, true);

            return;
        }

        /// <summary>
        /// Card counterpart of saveBankListOrder. readCard clears the "U" flags the same way.
        /// </summary>
        private void saveCardListOrder()
        {
            dw_listCard.AcceptText();

            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }

            String ls_sql;
            for (int li_row = 1; li_row < dw_listCard.RowCount + 1; li_row++)
            {
                // 저장할 카드가 새로 만든 카드라면 

                if (dw_listCard.GetItemString(li_row, "row_status") == "I")
                {

                }
                else if (dw_listCard.GetItemString(li_row, "row_status") == "U")
                {
                    ls_sql = " update ";
                    ls_sql = ls_sql + "		cardTable ";
                    ls_sql = ls_sql + "	set ";
                    ls_sql = ls_sql + "		n_share = 'U', ";
                    ls_sql = ls_sql + "		cardOrder = @cardOrder ";
                    ls_sql = ls_sql + "	where ";
                    ls_sql = ls_sql + "		cardID = @cardID ";
                    oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                    oleDbCommand1.Parameters.Add("@cardOrder", dw_listCard.GetItemDouble(li_row, "cardOrder"));
                    oleDbCommand1.Parameters.Add("@cardID", dw_listCard.GetItemDouble(li_row, "cardID"));
                }

                if (dw_listCard.GetItemString(li_row, "row_status") != "N")
                {
                    try
                    {
                        oleDbCommand1.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message);
                    }

                    oleDbCommand1.Dispose();
                }
            }

            oleDbConnection1.Close();

            readCard();
        }

        private void menuItemCardMoveBottom_Click(object sender, EventArgs e)
        {
            Int32 li_row = dw_listCard.CurrentRow;
            Int32 li_scan;
            double ld_value;

            if (dw_listCard.RowCount < 1)
            {
                return;
            }
            if (li_row < 1)
            {
                MessageBox.Show("이동하실 카드를 마우스 왼쪽 버튼으로 먼저 선택후\r\n\r\n마우스 오른쪽 버튼을 클릭하세요.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (li_row == dw_listCard.RowCount)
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
                MessageBox.Show("카드 정보를 우선 저장해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            li_scan = dw_listCard.RowCount;
            ld_value = dw_listCard.GetItemDouble(li_scan, "cardOrder");
            for (int li_row2 = li_scan; li_row2 > li_row; li_row2--)
            {
                dw_listCard.SetItemDouble(li_row2, "cardOrder", dw_listCard.GetItemDouble(li_row2 - 1, "cardOrder"));
                dw_listCard.SetItemString(li_row2, "row_status", "U");
            }

            dw_listCard.SetItemDouble(li_row, "cardOrder", ld_value);
            dw_listCard.SetItemString(li_row, "row_status", "U");

            if (dw_listCard.CurrentRow > 0) dw_listCard.SelectRow(dw_listCard.CurrentRow, false);

            saveCardListOrder();

            dw_listCard.SetRow(dw_listCard.RowCount);
            dw_listCard.SelectRow(dw_listCard.RowCount, true);

            return;
        }

        /// <summary>
        /// The two card kinds use different DataWindow layouts. The layout must be switched before
        /// readCard, because readCard writes columns that exist only in the matching layout.
        /// </summary>
        private void comboBoxCardType_SelectedIndexChanged(object sender, EventArgs e)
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

        private void radioButtonCardY_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonCardY.Checked)
            {
                readCard();
            }
        }

        private void radioButtonCardN_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonCardN.Checked)
            {
                readCard();
            }
        }

        private void comboBoxBankType_SelectedIndexChanged(object sender, EventArgs e)
        {
            readBank();

        }


    }
}
