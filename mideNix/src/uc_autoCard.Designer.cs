using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

using Sybase.DataWindow;

namespace mideNix
{
	/// <summary>
	/// uc_autoCard에 대한 요약 설명입니다.
	/// </summary>
	public partial class uc_autoCard : System.Windows.Forms.UserControl
	{
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(uc_autoCard));
            this.pictureBoxBg = new System.Windows.Forms.PictureBox();
            this.labelRegisterCardData = new System.Windows.Forms.Label();
            this.dw_list = new Sybase.DataWindow.DataWindowControl();
            this.labelSave = new System.Windows.Forms.Label();
            this.pictureBoxStep1 = new System.Windows.Forms.PictureBox();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pictureBoxStep11 = new System.Windows.Forms.PictureBox();
            this.pictureBoxStep10 = new System.Windows.Forms.PictureBox();
            this.pictureBoxStep9 = new System.Windows.Forms.PictureBox();
            this.pictureBoxStep8 = new System.Windows.Forms.PictureBox();
            this.pictureBoxStep7 = new System.Windows.Forms.PictureBox();
            this.pictureBoxStep6 = new System.Windows.Forms.PictureBox();
            this.pictureBoxStep5 = new System.Windows.Forms.PictureBox();
            this.pictureBoxStep4 = new System.Windows.Forms.PictureBox();
            this.pictureBoxStep3 = new System.Windows.Forms.PictureBox();
            this.pictureBoxStep2 = new System.Windows.Forms.PictureBox();
            this.pictureBoxStep12 = new System.Windows.Forms.PictureBox();
            this.axWebBrowser1 = new AxSHDocVw.AxWebBrowser();
            this.label4 = new System.Windows.Forms.Label();
            this.listBoxStatus = new System.Windows.Forms.ListBox();
            this.labelHowTo = new System.Windows.Forms.Label();
            this.uc_itemTree1 = new uc_itemTree();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.comboBoxCard = new System.Windows.Forms.ComboBox();
            this.comboBoxCardID = new System.Windows.Forms.ComboBox();
            this.comboBoxCardCompany = new System.Windows.Forms.ComboBox();
            this.checkBoxDuplicate = new System.Windows.Forms.CheckBox();
            this.dw_client_mini = new Sybase.DataWindow.DataWindowControl();
            this.checkBoxSaveAcquaintance = new System.Windows.Forms.CheckBox();
            this.panelBatch = new System.Windows.Forms.Panel();
            this.textBoxBatchDataType = new System.Windows.Forms.TextBox();
            this.textBoxBatchDataID = new System.Windows.Forms.TextBox();
            this.labelBatchApply = new System.Windows.Forms.Label();
            this.textBoxBatchData = new System.Windows.Forms.TextBox();
            this.comboBoxBatchType = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioButtonBoth = new System.Windows.Forms.RadioButton();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.radioButtonNoteMemo = new System.Windows.Forms.RadioButton();
            this.labelRadioTitle = new System.Windows.Forms.Label();
            this.radioButtonAcquaintance = new System.Windows.Forms.RadioButton();
            this.checkBoxSelectAll = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).BeginInit();
            this.panelBatch.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBoxBg
            // 
            this.pictureBoxBg.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxBg.BackgroundImage")));
            this.pictureBoxBg.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxBg.Name = "pictureBoxBg";
            this.pictureBoxBg.Size = new System.Drawing.Size(833, 550);
            this.pictureBoxBg.TabIndex = 0;
            this.pictureBoxBg.TabStop = false;
            // 
            // labelRegisterCardData
            // 
            this.labelRegisterCardData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelRegisterCardData.Image = ((System.Drawing.Image)(resources.GetObject("labelRegisterCardData.Image")));
            this.labelRegisterCardData.Location = new System.Drawing.Point(165, 11);
            this.labelRegisterCardData.Name = "labelRegisterCardData";
            this.labelRegisterCardData.Size = new System.Drawing.Size(144, 21);
            this.labelRegisterCardData.TabIndex = 2;
            this.labelRegisterCardData.Click += new System.EventHandler(this.labelRegisterCardData_Click);
            // 
            // dw_list
            // 
            this.dw_list.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.FixedSingle;
            this.dw_list.DataWindowObject = "dw_autocard";
            this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
            this.dw_list.LibraryList = "E:\\Project\\obsatec 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
            this.dw_list.Location = new System.Drawing.Point(10, 128);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
            this.dw_list.Size = new System.Drawing.Size(812, 412);
            this.dw_list.TabIndex = 4;
            this.dw_list.Text = "dataWindowControl1";
            this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
            this.dw_list.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseUp);
            this.dw_list.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_KeyDown);
            this.dw_list.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_list_ItemFocusChanged);
            this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
            this.dw_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseDown);
            this.dw_list.EditChanged += new Sybase.DataWindow.EditChangedEventHandler(this.dw_list_EditChanged);
            this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
            this.dw_list.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseMove);
            // 
            // labelSave
            // 
            this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
            this.labelSave.Location = new System.Drawing.Point(666, 11);
            this.labelSave.Name = "labelSave";
            this.labelSave.Size = new System.Drawing.Size(147, 21);
            this.labelSave.TabIndex = 6;
            this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
            // 
            // pictureBoxStep1
            // 
            this.pictureBoxStep1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxStep1.Image")));
            this.pictureBoxStep1.Location = new System.Drawing.Point(900, 78);
            this.pictureBoxStep1.Name = "pictureBoxStep1";
            this.pictureBoxStep1.Size = new System.Drawing.Size(27, 16);
            this.pictureBoxStep1.TabIndex = 7;
            this.pictureBoxStep1.TabStop = false;
            this.pictureBoxStep1.Click += new System.EventHandler(this.pictureBoxStep1_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // pictureBoxStep11
            // 
            this.pictureBoxStep11.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxStep11.Image")));
            this.pictureBoxStep11.Location = new System.Drawing.Point(1000, 78);
            this.pictureBoxStep11.Name = "pictureBoxStep11";
            this.pictureBoxStep11.Size = new System.Drawing.Size(27, 16);
            this.pictureBoxStep11.TabIndex = 8;
            this.pictureBoxStep11.TabStop = false;
            this.pictureBoxStep11.Visible = false;
            // 
            // pictureBoxStep10
            // 
            this.pictureBoxStep10.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxStep10.Image")));
            this.pictureBoxStep10.Location = new System.Drawing.Point(990, 78);
            this.pictureBoxStep10.Name = "pictureBoxStep10";
            this.pictureBoxStep10.Size = new System.Drawing.Size(27, 16);
            this.pictureBoxStep10.TabIndex = 9;
            this.pictureBoxStep10.TabStop = false;
            this.pictureBoxStep10.Visible = false;
            // 
            // pictureBoxStep9
            // 
            this.pictureBoxStep9.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxStep9.Image")));
            this.pictureBoxStep9.Location = new System.Drawing.Point(980, 78);
            this.pictureBoxStep9.Name = "pictureBoxStep9";
            this.pictureBoxStep9.Size = new System.Drawing.Size(27, 16);
            this.pictureBoxStep9.TabIndex = 10;
            this.pictureBoxStep9.TabStop = false;
            this.pictureBoxStep9.Visible = false;
            // 
            // pictureBoxStep8
            // 
            this.pictureBoxStep8.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxStep8.Image")));
            this.pictureBoxStep8.Location = new System.Drawing.Point(970, 78);
            this.pictureBoxStep8.Name = "pictureBoxStep8";
            this.pictureBoxStep8.Size = new System.Drawing.Size(27, 16);
            this.pictureBoxStep8.TabIndex = 11;
            this.pictureBoxStep8.TabStop = false;
            this.pictureBoxStep8.Visible = false;
            // 
            // pictureBoxStep7
            // 
            this.pictureBoxStep7.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxStep7.Image")));
            this.pictureBoxStep7.Location = new System.Drawing.Point(960, 78);
            this.pictureBoxStep7.Name = "pictureBoxStep7";
            this.pictureBoxStep7.Size = new System.Drawing.Size(27, 16);
            this.pictureBoxStep7.TabIndex = 12;
            this.pictureBoxStep7.TabStop = false;
            this.pictureBoxStep7.Visible = false;
            // 
            // pictureBoxStep6
            // 
            this.pictureBoxStep6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxStep6.Image")));
            this.pictureBoxStep6.Location = new System.Drawing.Point(950, 78);
            this.pictureBoxStep6.Name = "pictureBoxStep6";
            this.pictureBoxStep6.Size = new System.Drawing.Size(27, 16);
            this.pictureBoxStep6.TabIndex = 13;
            this.pictureBoxStep6.TabStop = false;
            this.pictureBoxStep6.Visible = false;
            // 
            // pictureBoxStep5
            // 
            this.pictureBoxStep5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxStep5.Image")));
            this.pictureBoxStep5.Location = new System.Drawing.Point(940, 78);
            this.pictureBoxStep5.Name = "pictureBoxStep5";
            this.pictureBoxStep5.Size = new System.Drawing.Size(27, 16);
            this.pictureBoxStep5.TabIndex = 14;
            this.pictureBoxStep5.TabStop = false;
            this.pictureBoxStep5.Visible = false;
            // 
            // pictureBoxStep4
            // 
            this.pictureBoxStep4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxStep4.Image")));
            this.pictureBoxStep4.Location = new System.Drawing.Point(930, 78);
            this.pictureBoxStep4.Name = "pictureBoxStep4";
            this.pictureBoxStep4.Size = new System.Drawing.Size(27, 16);
            this.pictureBoxStep4.TabIndex = 15;
            this.pictureBoxStep4.TabStop = false;
            this.pictureBoxStep4.Visible = false;
            // 
            // pictureBoxStep3
            // 
            this.pictureBoxStep3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxStep3.Image")));
            this.pictureBoxStep3.Location = new System.Drawing.Point(920, 78);
            this.pictureBoxStep3.Name = "pictureBoxStep3";
            this.pictureBoxStep3.Size = new System.Drawing.Size(27, 16);
            this.pictureBoxStep3.TabIndex = 16;
            this.pictureBoxStep3.TabStop = false;
            this.pictureBoxStep3.Visible = false;
            // 
            // pictureBoxStep2
            // 
            this.pictureBoxStep2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxStep2.Image")));
            this.pictureBoxStep2.Location = new System.Drawing.Point(910, 78);
            this.pictureBoxStep2.Name = "pictureBoxStep2";
            this.pictureBoxStep2.Size = new System.Drawing.Size(27, 16);
            this.pictureBoxStep2.TabIndex = 17;
            this.pictureBoxStep2.TabStop = false;
            this.pictureBoxStep2.Visible = false;
            // 
            // pictureBoxStep12
            // 
            this.pictureBoxStep12.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxStep12.Image")));
            this.pictureBoxStep12.Location = new System.Drawing.Point(1010, 78);
            this.pictureBoxStep12.Name = "pictureBoxStep12";
            this.pictureBoxStep12.Size = new System.Drawing.Size(27, 16);
            this.pictureBoxStep12.TabIndex = 18;
            this.pictureBoxStep12.TabStop = false;
            this.pictureBoxStep12.Visible = false;
            // 
            // axWebBrowser1
            // 
            this.axWebBrowser1.Enabled = true;
            this.axWebBrowser1.Location = new System.Drawing.Point(2000, 2000);
            this.axWebBrowser1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWebBrowser1.OcxState")));
            this.axWebBrowser1.Size = new System.Drawing.Size(782, 338);
            this.axWebBrowser1.TabIndex = 22;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(220, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(256, 30);
            this.label4.TabIndex = 3;
            this.label4.Text = "오른쪽의 등록된 계좌 목록에서 원하는 은행만 선택하여 가져올 수 있습니다.";
            // 
            // listBoxStatus
            // 
            this.listBoxStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBoxStatus.ItemHeight = 12;
            this.listBoxStatus.Items.AddRange(new object[] {
            "",
            "",
            "",
            "[카드 거래 등록 방법] 을 클릭하시면 카드사별로 안내가 되어있습니다."});
            this.listBoxStatus.Location = new System.Drawing.Point(16, 52);
            this.listBoxStatus.Name = "listBoxStatus";
            this.listBoxStatus.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listBoxStatus.Size = new System.Drawing.Size(424, 60);
            this.listBoxStatus.TabIndex = 1;
            // 
            // labelHowTo
            // 
            this.labelHowTo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelHowTo.Image = ((System.Drawing.Image)(resources.GetObject("labelHowTo.Image")));
            this.labelHowTo.Location = new System.Drawing.Point(19, 56);
            this.labelHowTo.Name = "labelHowTo";
            this.labelHowTo.Size = new System.Drawing.Size(125, 21);
            this.labelHowTo.TabIndex = 24;
            this.labelHowTo.Click += new System.EventHandler(this.labelHowTo_Click);
            // 
            // uc_itemTree1
            // 
            this.uc_itemTree1.BackColor = System.Drawing.Color.White;
            this.uc_itemTree1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uc_itemTree1.BackgroundImage")));
            this.uc_itemTree1.Location = new System.Drawing.Point(409, 99);
            this.uc_itemTree1.Name = "uc_itemTree1";
            this.uc_itemTree1.Size = new System.Drawing.Size(277, 439);
            this.uc_itemTree1.TabIndex = 25;
            this.uc_itemTree1.Visible = false;
            this.uc_itemTree1.VisibleChanged += new System.EventHandler(this.uc_itemTree1_VisibleChanged);
            this.uc_itemTree1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.uc_itemTree1_MouseMove);
            this.uc_itemTree1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.uc_itemTree1_MouseDown);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "xls";
            this.openFileDialog1.Filter = "엑셀 파일;HTM 파일|*.xls;*.htm;*.csv";
            // 
            // comboBoxCard
            // 
            this.comboBoxCard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.comboBoxCard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCard.Location = new System.Drawing.Point(13, 12);
            this.comboBoxCard.MaxDropDownItems = 12;
            this.comboBoxCard.Name = "comboBoxCard";
            this.comboBoxCard.Size = new System.Drawing.Size(149, 20);
            this.comboBoxCard.TabIndex = 29;
            // 
            // comboBoxCardID
            // 
            this.comboBoxCardID.Cursor = System.Windows.Forms.Cursors.Hand;
            this.comboBoxCardID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCardID.Location = new System.Drawing.Point(928, 198);
            this.comboBoxCardID.Name = "comboBoxCardID";
            this.comboBoxCardID.Size = new System.Drawing.Size(137, 20);
            this.comboBoxCardID.TabIndex = 30;
            this.comboBoxCardID.Visible = false;
            // 
            // comboBoxCardCompany
            // 
            this.comboBoxCardCompany.Cursor = System.Windows.Forms.Cursors.Hand;
            this.comboBoxCardCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCardCompany.Location = new System.Drawing.Point(869, 121);
            this.comboBoxCardCompany.Name = "comboBoxCardCompany";
            this.comboBoxCardCompany.Size = new System.Drawing.Size(137, 20);
            this.comboBoxCardCompany.TabIndex = 31;
            this.comboBoxCardCompany.Visible = false;
            // 
            // checkBoxDuplicate
            // 
            this.checkBoxDuplicate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxDuplicate.BackgroundImage")));
            this.checkBoxDuplicate.Checked = true;
            this.checkBoxDuplicate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDuplicate.ForeColor = System.Drawing.Color.DimGray;
            this.checkBoxDuplicate.Location = new System.Drawing.Point(465, 57);
            this.checkBoxDuplicate.Name = "checkBoxDuplicate";
            this.checkBoxDuplicate.Size = new System.Drawing.Size(180, 22);
            this.checkBoxDuplicate.TabIndex = 32;
            this.checkBoxDuplicate.Text = "이미 가져온 엑셀 중복 제거";
            // 
            // dw_client_mini
            // 
            this.dw_client_mini.DataWindowObject = "";
            this.dw_client_mini.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_client_mini.Icon")));
            this.dw_client_mini.LibraryList = "";
            this.dw_client_mini.Location = new System.Drawing.Point(258, 259);
            this.dw_client_mini.Name = "dw_client_mini";
            this.dw_client_mini.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
            this.dw_client_mini.Size = new System.Drawing.Size(332, 221);
            this.dw_client_mini.TabIndex = 33;
            this.dw_client_mini.Text = "dataWindowControl1";
            this.dw_client_mini.Visible = false;
            this.dw_client_mini.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_client_mini_MouseUp);
            this.dw_client_mini.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_client_mini_DataWindowKeyDown);
            // 
            // checkBoxSaveAcquaintance
            // 
            this.checkBoxSaveAcquaintance.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxSaveAcquaintance.BackgroundImage")));
            this.checkBoxSaveAcquaintance.Checked = true;
            this.checkBoxSaveAcquaintance.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSaveAcquaintance.ForeColor = System.Drawing.Color.DimGray;
            this.checkBoxSaveAcquaintance.Location = new System.Drawing.Point(660, 57);
            this.checkBoxSaveAcquaintance.Name = "checkBoxSaveAcquaintance";
            this.checkBoxSaveAcquaintance.Size = new System.Drawing.Size(159, 22);
            this.checkBoxSaveAcquaintance.TabIndex = 34;
            this.checkBoxSaveAcquaintance.Text = "신규 거래처는 자동 등록";
            // 
            // panelBatch
            // 
            this.panelBatch.Controls.Add(this.textBoxBatchDataType);
            this.panelBatch.Controls.Add(this.textBoxBatchDataID);
            this.panelBatch.Controls.Add(this.labelBatchApply);
            this.panelBatch.Controls.Add(this.textBoxBatchData);
            this.panelBatch.Controls.Add(this.comboBoxBatchType);
            this.panelBatch.Location = new System.Drawing.Point(190, 54);
            this.panelBatch.Name = "panelBatch";
            this.panelBatch.Size = new System.Drawing.Size(245, 26);
            this.panelBatch.TabIndex = 35;
            // 
            // textBoxBatchDataType
            // 
            this.textBoxBatchDataType.Location = new System.Drawing.Point(120, 131);
            this.textBoxBatchDataType.Name = "textBoxBatchDataType";
            this.textBoxBatchDataType.Size = new System.Drawing.Size(100, 21);
            this.textBoxBatchDataType.TabIndex = 5;
            // 
            // textBoxBatchDataID
            // 
            this.textBoxBatchDataID.Location = new System.Drawing.Point(121, 82);
            this.textBoxBatchDataID.Name = "textBoxBatchDataID";
            this.textBoxBatchDataID.Size = new System.Drawing.Size(100, 21);
            this.textBoxBatchDataID.TabIndex = 4;
            // 
            // labelBatchApply
            // 
            this.labelBatchApply.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelBatchApply.Image = ((System.Drawing.Image)(resources.GetObject("labelBatchApply.Image")));
            this.labelBatchApply.Location = new System.Drawing.Point(192, 5);
            this.labelBatchApply.Name = "labelBatchApply";
            this.labelBatchApply.Size = new System.Drawing.Size(50, 20);
            this.labelBatchApply.TabIndex = 3;
            this.labelBatchApply.Text = "적 용";
            this.labelBatchApply.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelBatchApply.Click += new System.EventHandler(this.labelBatchApply_Click);
            // 
            // textBoxBatchData
            // 
            this.textBoxBatchData.Location = new System.Drawing.Point(90, 4);
            this.textBoxBatchData.Name = "textBoxBatchData";
            this.textBoxBatchData.Size = new System.Drawing.Size(100, 21);
            this.textBoxBatchData.TabIndex = 1;
            this.textBoxBatchData.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxBatchData_MouseDown);
            this.textBoxBatchData.Enter += new System.EventHandler(this.textBoxBatchData_Enter);
            // 
            // comboBoxBatchType
            // 
            this.comboBoxBatchType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBatchType.Items.AddRange(new object[] {
            "거래처",
            "분류항목",
            "상세설명"});
            this.comboBoxBatchType.Location = new System.Drawing.Point(3, 4);
            this.comboBoxBatchType.Name = "comboBoxBatchType";
            this.comboBoxBatchType.Size = new System.Drawing.Size(85, 20);
            this.comboBoxBatchType.TabIndex = 0;
            this.comboBoxBatchType.SelectedIndexChanged += new System.EventHandler(this.comboBoxBatchType_SelectedIndexChanged);
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
            this.panel2.Controls.Add(this.radioButtonBoth);
            this.panel2.Controls.Add(this.textBox1);
            this.panel2.Controls.Add(this.textBox2);
            this.panel2.Controls.Add(this.radioButtonNoteMemo);
            this.panel2.Controls.Add(this.labelRadioTitle);
            this.panel2.Controls.Add(this.radioButtonAcquaintance);
            this.panel2.Location = new System.Drawing.Point(460, 83);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(273, 28);
            this.panel2.TabIndex = 38;
            // 
            // radioButtonBoth
            // 
            this.radioButtonBoth.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonBoth.Location = new System.Drawing.Point(225, 4);
            this.radioButtonBoth.Name = "radioButtonBoth";
            this.radioButtonBoth.Size = new System.Drawing.Size(48, 22);
            this.radioButtonBoth.TabIndex = 36;
            this.radioButtonBoth.Text = "둘다";
            this.radioButtonBoth.UseVisualStyleBackColor = false;
            this.radioButtonBoth.CheckedChanged += new System.EventHandler(this.radioButtonBoth_CheckedChanged);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(120, 131);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(100, 21);
            this.textBox1.TabIndex = 5;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(121, 82);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(100, 21);
            this.textBox2.TabIndex = 4;
            // 
            // radioButtonNoteMemo
            // 
            this.radioButtonNoteMemo.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonNoteMemo.Location = new System.Drawing.Point(150, 4);
            this.radioButtonNoteMemo.Name = "radioButtonNoteMemo";
            this.radioButtonNoteMemo.Size = new System.Drawing.Size(73, 22);
            this.radioButtonNoteMemo.TabIndex = 34;
            this.radioButtonNoteMemo.Text = "상세설명";
            this.radioButtonNoteMemo.UseVisualStyleBackColor = false;
            this.radioButtonNoteMemo.CheckedChanged += new System.EventHandler(this.radioButtonNoteMemo_CheckedChanged);
            // 
            // labelRadioTitle
            // 
            this.labelRadioTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelRadioTitle.Location = new System.Drawing.Point(4, 3);
            this.labelRadioTitle.Name = "labelRadioTitle";
            this.labelRadioTitle.Size = new System.Drawing.Size(80, 24);
            this.labelRadioTitle.TabIndex = 35;
            this.labelRadioTitle.Text = "엑셀 내역을 :";
            this.labelRadioTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radioButtonAcquaintance
            // 
            this.radioButtonAcquaintance.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonAcquaintance.Checked = true;
            this.radioButtonAcquaintance.Location = new System.Drawing.Point(85, 4);
            this.radioButtonAcquaintance.Name = "radioButtonAcquaintance";
            this.radioButtonAcquaintance.Size = new System.Drawing.Size(63, 22);
            this.radioButtonAcquaintance.TabIndex = 33;
            this.radioButtonAcquaintance.TabStop = true;
            this.radioButtonAcquaintance.Text = "거래처";
            this.radioButtonAcquaintance.UseVisualStyleBackColor = false;
            this.radioButtonAcquaintance.CheckedChanged += new System.EventHandler(this.radioButtonAcquaintance_CheckedChanged);
            // 
            // checkBoxSelectAll
            // 
            this.checkBoxSelectAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxSelectAll.BackgroundImage")));
            this.checkBoxSelectAll.ForeColor = System.Drawing.Color.DimGray;
            this.checkBoxSelectAll.Location = new System.Drawing.Point(739, 87);
            this.checkBoxSelectAll.Name = "checkBoxSelectAll";
            this.checkBoxSelectAll.Size = new System.Drawing.Size(78, 22);
            this.checkBoxSelectAll.TabIndex = 39;
            this.checkBoxSelectAll.Text = "전체 선택";
            this.checkBoxSelectAll.CheckedChanged += new System.EventHandler(this.checkBoxSelectAll_CheckedChanged);
            // 
            // uc_autoCard
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.checkBoxSelectAll);
            this.Controls.Add(this.dw_client_mini);
            this.Controls.Add(this.uc_itemTree1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelBatch);
            this.Controls.Add(this.labelSave);
            this.Controls.Add(this.labelHowTo);
            this.Controls.Add(this.comboBoxCard);
            this.Controls.Add(this.checkBoxSaveAcquaintance);
            this.Controls.Add(this.listBoxStatus);
            this.Controls.Add(this.checkBoxDuplicate);
            this.Controls.Add(this.comboBoxCardCompany);
            this.Controls.Add(this.comboBoxCardID);
            this.Controls.Add(this.axWebBrowser1);
            this.Controls.Add(this.dw_list);
            this.Controls.Add(this.pictureBoxStep12);
            this.Controls.Add(this.pictureBoxStep2);
            this.Controls.Add(this.pictureBoxStep3);
            this.Controls.Add(this.pictureBoxStep4);
            this.Controls.Add(this.pictureBoxStep5);
            this.Controls.Add(this.pictureBoxStep6);
            this.Controls.Add(this.pictureBoxStep7);
            this.Controls.Add(this.pictureBoxStep8);
            this.Controls.Add(this.pictureBoxStep9);
            this.Controls.Add(this.pictureBoxStep10);
            this.Controls.Add(this.pictureBoxStep11);
            this.Controls.Add(this.pictureBoxStep1);
            this.Controls.Add(this.labelRegisterCardData);
            this.Controls.Add(this.pictureBoxBg);
            this.Controls.Add(this.label4);
            this.Name = "uc_autoCard";
            this.Size = new System.Drawing.Size(1210, 555);
            this.Load += new System.EventHandler(this.uc_autoCard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).EndInit();
            this.panelBatch.ResumeLayout(false);
            this.panelBatch.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

		}
    }	
}
