using System;
using System.Windows.Forms;
using System.Resources;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using Sybase.DataWindow;
using valteRen;

namespace garreDex
{
	public partial class uc_main : System.Windows.Forms.UserControl
	{

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(uc_main));
            this.pictureBoxBg = new System.Windows.Forms.PictureBox();
            this.listBoxStatus = new System.Windows.Forms.ListBox();
            this.labelGetFromBank = new System.Windows.Forms.Label();
            this.labelLastAutoDate = new System.Windows.Forms.Label();
            this.dw_list = new Sybase.DataWindow.DataWindowControl();
            this.labelSetBank = new System.Windows.Forms.Label();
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
            this.checkBoxBankNew = new System.Windows.Forms.CheckBox();
            this.uc_itemTree1 = new valteRen.uc_itemTree();
            this.checkedListBoxBank = new System.Windows.Forms.CheckedListBox();
            this.groupBoxGuide = new System.Windows.Forms.GroupBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.checkBoxAcquaintance = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.labelGuide = new System.Windows.Forms.Label();
            this.checkedListBoxBankID = new System.Windows.Forms.CheckedListBox();
            this.dw_client_mini = new Sybase.DataWindow.DataWindowControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelBatch = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxBatchDataType = new System.Windows.Forms.TextBox();
            this.textBoxBatchDataID = new System.Windows.Forms.TextBox();
            this.labelBatchApply = new System.Windows.Forms.Label();
            this.textBoxBatchData = new System.Windows.Forms.TextBox();
            this.comboBoxBatchType = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.radioButtonTypeExcel = new System.Windows.Forms.RadioButton();
            this.radioButtonTypeOnline = new System.Windows.Forms.RadioButton();
            this.pictureBoxBg2 = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioButtonBoth = new System.Windows.Forms.RadioButton();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.radioButtonNoteMemo = new System.Windows.Forms.RadioButton();
            this.labelRadioTitle = new System.Windows.Forms.Label();
            this.radioButtonAcquaintance = new System.Windows.Forms.RadioButton();
            this.labelApplyBatch = new System.Windows.Forms.Label();
            this.textBoxBatchData2 = new System.Windows.Forms.TextBox();
            this.comboBoxBatchType2 = new System.Windows.Forms.ComboBox();
            this.labelBatchTitle = new System.Windows.Forms.Label();
            this.checkBoxAcquaintance2 = new System.Windows.Forms.CheckBox();
            this.labelReadExcel = new System.Windows.Forms.Label();
            this.comboBoxBank = new System.Windows.Forms.ComboBox();
            this.labelSave2 = new System.Windows.Forms.Label();
            this.comboBoxBankID = new System.Windows.Forms.ComboBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.oleDbConnection3 = new System.Data.OleDb.OleDbConnection();
            this.labelTreeGuide = new System.Windows.Forms.Label();
            this.oleDbConnection4 = new System.Data.OleDb.OleDbConnection();
            this.labelSelectAll = new System.Windows.Forms.Label();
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
            this.groupBoxGuide.SuspendLayout();
            this.panelBatch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBg2)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBoxBg
            // 
            this.pictureBoxBg.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxBg.BackgroundImage")));
            this.pictureBoxBg.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxBg.Name = "pictureBoxBg";
            this.pictureBoxBg.Size = new System.Drawing.Size(820, 550);
            this.pictureBoxBg.TabIndex = 0;
            this.pictureBoxBg.TabStop = false;
            this.pictureBoxBg.Click += new System.EventHandler(this.pictureBoxBg_Click);
            // 
            // listBoxStatus
            // 
            this.listBoxStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBoxStatus.ItemHeight = 12;
            this.listBoxStatus.Location = new System.Drawing.Point(18, 52);
            this.listBoxStatus.Name = "listBoxStatus";
            this.listBoxStatus.Size = new System.Drawing.Size(424, 132);
            this.listBoxStatus.TabIndex = 1;
            // 
            // labelGetFromBank
            // 
            this.labelGetFromBank.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelGetFromBank.Image = ((System.Drawing.Image)(resources.GetObject("labelGetFromBank.Image")));
            this.labelGetFromBank.Location = new System.Drawing.Point(638, 126);
            this.labelGetFromBank.Name = "labelGetFromBank";
            this.labelGetFromBank.Size = new System.Drawing.Size(168, 21);
            this.labelGetFromBank.TabIndex = 2;
            this.labelGetFromBank.Click += new System.EventHandler(this.labelGetFromBank_Click);
            // 
            // labelLastAutoDate
            // 
            this.labelLastAutoDate.BackColor = System.Drawing.Color.White;
            this.labelLastAutoDate.Location = new System.Drawing.Point(658, 15);
            this.labelLastAutoDate.Name = "labelLastAutoDate";
            this.labelLastAutoDate.Size = new System.Drawing.Size(138, 16);
            this.labelLastAutoDate.TabIndex = 3;
            this.labelLastAutoDate.Text = "2007/00/00 오전 00/00";
            this.labelLastAutoDate.Visible = false;
            // 
            // dw_list
            // 
            this.dw_list.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
            this.dw_list.DataWindowObject = "dw_autonote";
            this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
            this.dw_list.LibraryList = "E:\\Project\\obsatec 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
            this.dw_list.Location = new System.Drawing.Point(12, 98);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.HorizontalVertical;
            this.dw_list.Size = new System.Drawing.Size(798, 442);
            this.dw_list.TabIndex = 4;
            this.dw_list.Text = "dataWindowControl1";
            this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
            this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
            this.dw_list.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseUp);
            this.dw_list.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_client_mini_DataWindowKeyDown);
            this.dw_list.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_list_ItemFocusChanged);
            this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
            this.dw_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseDown);
            this.dw_list.EditChanged += new Sybase.DataWindow.EditChangedEventHandler(this.dw_list_EditChanged);
            this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
            this.dw_list.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseMove);
            // 
            // labelSetBank
            // 
            this.labelSetBank.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSetBank.Image = ((System.Drawing.Image)(resources.GetObject("labelSetBank.Image")));
            this.labelSetBank.Location = new System.Drawing.Point(638, 147);
            this.labelSetBank.Name = "labelSetBank";
            this.labelSetBank.Size = new System.Drawing.Size(168, 23);
            this.labelSetBank.TabIndex = 5;
            this.labelSetBank.Click += new System.EventHandler(this.labelSetBank_Click);
            // 
            // labelSave
            // 
            this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
            this.labelSave.Location = new System.Drawing.Point(638, 170);
            this.labelSave.Name = "labelSave";
            this.labelSave.Size = new System.Drawing.Size(168, 23);
            this.labelSave.TabIndex = 6;
            this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
            // 
            // pictureBoxStep1
            // 
            this.pictureBoxStep1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxStep1.Image")));
            this.pictureBoxStep1.Location = new System.Drawing.Point(568, 74);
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
            this.pictureBoxStep11.Location = new System.Drawing.Point(668, 74);
            this.pictureBoxStep11.Name = "pictureBoxStep11";
            this.pictureBoxStep11.Size = new System.Drawing.Size(27, 16);
            this.pictureBoxStep11.TabIndex = 8;
            this.pictureBoxStep11.TabStop = false;
            this.pictureBoxStep11.Visible = false;
            // 
            // pictureBoxStep10
            // 
            this.pictureBoxStep10.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxStep10.Image")));
            this.pictureBoxStep10.Location = new System.Drawing.Point(658, 74);
            this.pictureBoxStep10.Name = "pictureBoxStep10";
            this.pictureBoxStep10.Size = new System.Drawing.Size(27, 16);
            this.pictureBoxStep10.TabIndex = 9;
            this.pictureBoxStep10.TabStop = false;
            this.pictureBoxStep10.Visible = false;
            // 
            // pictureBoxStep9
            // 
            this.pictureBoxStep9.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxStep9.Image")));
            this.pictureBoxStep9.Location = new System.Drawing.Point(648, 74);
            this.pictureBoxStep9.Name = "pictureBoxStep9";
            this.pictureBoxStep9.Size = new System.Drawing.Size(27, 16);
            this.pictureBoxStep9.TabIndex = 10;
            this.pictureBoxStep9.TabStop = false;
            this.pictureBoxStep9.Visible = false;
            // 
            // pictureBoxStep8
            // 
            this.pictureBoxStep8.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxStep8.Image")));
            this.pictureBoxStep8.Location = new System.Drawing.Point(638, 74);
            this.pictureBoxStep8.Name = "pictureBoxStep8";
            this.pictureBoxStep8.Size = new System.Drawing.Size(27, 16);
            this.pictureBoxStep8.TabIndex = 11;
            this.pictureBoxStep8.TabStop = false;
            this.pictureBoxStep8.Visible = false;
            // 
            // pictureBoxStep7
            // 
            this.pictureBoxStep7.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxStep7.Image")));
            this.pictureBoxStep7.Location = new System.Drawing.Point(628, 74);
            this.pictureBoxStep7.Name = "pictureBoxStep7";
            this.pictureBoxStep7.Size = new System.Drawing.Size(27, 16);
            this.pictureBoxStep7.TabIndex = 12;
            this.pictureBoxStep7.TabStop = false;
            this.pictureBoxStep7.Visible = false;
            // 
            // pictureBoxStep6
            // 
            this.pictureBoxStep6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxStep6.Image")));
            this.pictureBoxStep6.Location = new System.Drawing.Point(618, 74);
            this.pictureBoxStep6.Name = "pictureBoxStep6";
            this.pictureBoxStep6.Size = new System.Drawing.Size(27, 16);
            this.pictureBoxStep6.TabIndex = 13;
            this.pictureBoxStep6.TabStop = false;
            this.pictureBoxStep6.Visible = false;
            // 
            // pictureBoxStep5
            // 
            this.pictureBoxStep5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxStep5.Image")));
            this.pictureBoxStep5.Location = new System.Drawing.Point(608, 74);
            this.pictureBoxStep5.Name = "pictureBoxStep5";
            this.pictureBoxStep5.Size = new System.Drawing.Size(27, 16);
            this.pictureBoxStep5.TabIndex = 14;
            this.pictureBoxStep5.TabStop = false;
            this.pictureBoxStep5.Visible = false;
            // 
            // pictureBoxStep4
            // 
            this.pictureBoxStep4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxStep4.Image")));
            this.pictureBoxStep4.Location = new System.Drawing.Point(598, 74);
            this.pictureBoxStep4.Name = "pictureBoxStep4";
            this.pictureBoxStep4.Size = new System.Drawing.Size(27, 16);
            this.pictureBoxStep4.TabIndex = 15;
            this.pictureBoxStep4.TabStop = false;
            this.pictureBoxStep4.Visible = false;
            // 
            // pictureBoxStep3
            // 
            this.pictureBoxStep3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxStep3.Image")));
            this.pictureBoxStep3.Location = new System.Drawing.Point(588, 74);
            this.pictureBoxStep3.Name = "pictureBoxStep3";
            this.pictureBoxStep3.Size = new System.Drawing.Size(27, 16);
            this.pictureBoxStep3.TabIndex = 16;
            this.pictureBoxStep3.TabStop = false;
            this.pictureBoxStep3.Visible = false;
            // 
            // pictureBoxStep2
            // 
            this.pictureBoxStep2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxStep2.Image")));
            this.pictureBoxStep2.Location = new System.Drawing.Point(578, 74);
            this.pictureBoxStep2.Name = "pictureBoxStep2";
            this.pictureBoxStep2.Size = new System.Drawing.Size(27, 16);
            this.pictureBoxStep2.TabIndex = 17;
            this.pictureBoxStep2.TabStop = false;
            this.pictureBoxStep2.Visible = false;
            // 
            // pictureBoxStep12
            // 
            this.pictureBoxStep12.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxStep12.Image")));
            this.pictureBoxStep12.Location = new System.Drawing.Point(678, 74);
            this.pictureBoxStep12.Name = "pictureBoxStep12";
            this.pictureBoxStep12.Size = new System.Drawing.Size(27, 16);
            this.pictureBoxStep12.TabIndex = 18;
            this.pictureBoxStep12.TabStop = false;
            this.pictureBoxStep12.Visible = false;
            // 
            // checkBoxBankNew
            // 
            this.checkBoxBankNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxBankNew.BackgroundImage")));
            this.checkBoxBankNew.Checked = true;
            this.checkBoxBankNew.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxBankNew.Font = new System.Drawing.Font("굴림", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.checkBoxBankNew.ForeColor = System.Drawing.Color.DimGray;
            this.checkBoxBankNew.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxBankNew.Image")));
            this.checkBoxBankNew.Location = new System.Drawing.Point(460, 172);
            this.checkBoxBankNew.Name = "checkBoxBankNew";
            this.checkBoxBankNew.Size = new System.Drawing.Size(162, 24);
            this.checkBoxBankNew.TabIndex = 21;
            this.checkBoxBankNew.Text = "새 은행 거래만 가져오기";
            // 
            // uc_itemTree1
            // 
            this.uc_itemTree1.BackColor = System.Drawing.Color.White;
            this.uc_itemTree1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uc_itemTree1.BackgroundImage")));
            this.uc_itemTree1.Location = new System.Drawing.Point(292, 88);
            this.uc_itemTree1.Name = "uc_itemTree1";
            this.uc_itemTree1.Size = new System.Drawing.Size(277, 439);
            this.uc_itemTree1.TabIndex = 23;
            this.uc_itemTree1.Visible = false;
            this.uc_itemTree1.VisibleChanged += new System.EventHandler(this.uc_itemTree1_VisibleChanged);
            this.uc_itemTree1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.uc_itemTree1_MouseMove_1);
            this.uc_itemTree1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uc_itemTree1_KeyDown);
            // 
            // checkedListBoxBank
            // 
            this.checkedListBoxBank.CheckOnClick = true;
            this.checkedListBoxBank.Location = new System.Drawing.Point(290, 84);
            this.checkedListBoxBank.Name = "checkedListBoxBank";
            this.checkedListBoxBank.Size = new System.Drawing.Size(146, 100);
            this.checkedListBoxBank.TabIndex = 24;
            // 
            // groupBoxGuide
            // 
            this.groupBoxGuide.Controls.Add(this.radioButton1);
            this.groupBoxGuide.Controls.Add(this.label1);
            this.groupBoxGuide.Controls.Add(this.label5);
            this.groupBoxGuide.Controls.Add(this.radioButton2);
            this.groupBoxGuide.Controls.Add(this.checkBoxAcquaintance);
            this.groupBoxGuide.Location = new System.Drawing.Point(18, 52);
            this.groupBoxGuide.Name = "groupBoxGuide";
            this.groupBoxGuide.Size = new System.Drawing.Size(266, 132);
            this.groupBoxGuide.TabIndex = 25;
            this.groupBoxGuide.TabStop = false;
            this.groupBoxGuide.Text = " 은행거래 가져오기 설정 ";
            // 
            // radioButton1
            // 
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(124, 22);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(104, 22);
            this.radioButton1.TabIndex = 30;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "거래처로 설정";
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 96);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(256, 30);
            this.label1.TabIndex = 0;
            this.label1.Text = "[새 은행 거래만 가져오기] 는 최근에 저장한 시점부터 새로 생성된 거래만 가져옵니다.";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(8, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(114, 24);
            this.label5.TabIndex = 32;
            this.label5.Text = "가져온 은행 내역을";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radioButton2
            // 
            this.radioButton2.Location = new System.Drawing.Point(124, 42);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(130, 22);
            this.radioButton2.TabIndex = 31;
            this.radioButton2.Text = "상세설명으로 설정";
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // checkBoxAcquaintance
            // 
            this.checkBoxAcquaintance.Checked = true;
            this.checkBoxAcquaintance.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAcquaintance.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkBoxAcquaintance.Location = new System.Drawing.Point(10, 64);
            this.checkBoxAcquaintance.Name = "checkBoxAcquaintance";
            this.checkBoxAcquaintance.Size = new System.Drawing.Size(254, 28);
            this.checkBoxAcquaintance.TabIndex = 29;
            this.checkBoxAcquaintance.Text = "저장시 새 거래처는 [거래처관리] 에 등록";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(220, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(256, 30);
            this.label4.TabIndex = 3;
            this.label4.Text = "오른쪽의 등록된 계좌 목록에서 원하는 은행만 선택하여 가져올 수 있습니다.";
            // 
            // labelGuide
            // 
            this.labelGuide.BackColor = System.Drawing.Color.Gray;
            this.labelGuide.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelGuide.ForeColor = System.Drawing.Color.White;
            this.labelGuide.Location = new System.Drawing.Point(290, 60);
            this.labelGuide.Name = "labelGuide";
            this.labelGuide.Size = new System.Drawing.Size(146, 20);
            this.labelGuide.TabIndex = 26;
            this.labelGuide.Text = "내역을 가져올 계좌 선택";
            this.labelGuide.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // checkedListBoxBankID
            // 
            this.checkedListBoxBankID.Location = new System.Drawing.Point(476, 58);
            this.checkedListBoxBankID.Name = "checkedListBoxBankID";
            this.checkedListBoxBankID.Size = new System.Drawing.Size(116, 20);
            this.checkedListBoxBankID.TabIndex = 27;
            this.checkedListBoxBankID.Visible = false;
            // 
            // dw_client_mini
            // 
            this.dw_client_mini.DataWindowObject = "";
            this.dw_client_mini.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_client_mini.Icon")));
            this.dw_client_mini.LibraryList = "E:\\Project\\obsatec 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
            this.dw_client_mini.Location = new System.Drawing.Point(346, 288);
            this.dw_client_mini.Name = "dw_client_mini";
            this.dw_client_mini.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.HorizontalVertical;
            this.dw_client_mini.Size = new System.Drawing.Size(332, 221);
            this.dw_client_mini.TabIndex = 28;
            this.dw_client_mini.Text = "dataWindowControl1";
            this.dw_client_mini.Visible = false;
            this.dw_client_mini.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataWindowControl1_MouseUp);
            this.dw_client_mini.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_client_mini_DataWindowKeyDown);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 475);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(799, 34);
            this.panel1.TabIndex = 34;
            // 
            // panelBatch
            // 
            this.panelBatch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelBatch.BackgroundImage")));
            this.panelBatch.Controls.Add(this.label7);
            this.panelBatch.Controls.Add(this.textBoxBatchDataType);
            this.panelBatch.Controls.Add(this.textBoxBatchDataID);
            this.panelBatch.Controls.Add(this.labelBatchApply);
            this.panelBatch.Controls.Add(this.textBoxBatchData);
            this.panelBatch.Controls.Add(this.comboBoxBatchType);
            this.panelBatch.Controls.Add(this.label6);
            this.panelBatch.Location = new System.Drawing.Point(458, 46);
            this.panelBatch.Name = "panelBatch";
            this.panelBatch.Size = new System.Drawing.Size(352, 62);
            this.panelBatch.TabIndex = 36;
            this.panelBatch.Visible = false;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(6, 13);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(342, 14);
            this.label7.TabIndex = 6;
            this.label7.Text = "등록 체크된 자료들의 분류항목, 상세설명을 일괄 지정합니다.";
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
            this.labelBatchApply.Location = new System.Drawing.Point(288, 31);
            this.labelBatchApply.Name = "labelBatchApply";
            this.labelBatchApply.Size = new System.Drawing.Size(50, 20);
            this.labelBatchApply.TabIndex = 3;
            this.labelBatchApply.Text = "적 용";
            this.labelBatchApply.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelBatchApply.Click += new System.EventHandler(this.labelBatchApply_Click);
            // 
            // textBoxBatchData
            // 
            this.textBoxBatchData.Location = new System.Drawing.Point(161, 31);
            this.textBoxBatchData.Name = "textBoxBatchData";
            this.textBoxBatchData.Size = new System.Drawing.Size(120, 21);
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
            this.comboBoxBatchType.Location = new System.Drawing.Point(75, 32);
            this.comboBoxBatchType.Name = "comboBoxBatchType";
            this.comboBoxBatchType.Size = new System.Drawing.Size(85, 20);
            this.comboBoxBatchType.TabIndex = 0;
            this.comboBoxBatchType.SelectedIndexChanged += new System.EventHandler(this.comboBoxBatchType_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(6, 36);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(103, 14);
            this.label6.TabIndex = 3;
            this.label6.Text = "일괄적용 :";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
            this.label2.Location = new System.Drawing.Point(14, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(152, 24);
            this.label2.TabIndex = 37;
            this.label2.Text = "은행 거래 가져오는 방법 :";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.Visible = false;
            // 
            // radioButtonTypeExcel
            // 
            this.radioButtonTypeExcel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonTypeExcel.BackgroundImage")));
            this.radioButtonTypeExcel.Checked = true;
            this.radioButtonTypeExcel.Location = new System.Drawing.Point(166, 8);
            this.radioButtonTypeExcel.Name = "radioButtonTypeExcel";
            this.radioButtonTypeExcel.Size = new System.Drawing.Size(176, 28);
            this.radioButtonTypeExcel.TabIndex = 38;
            this.radioButtonTypeExcel.TabStop = true;
            this.radioButtonTypeExcel.Text = "엑셀 파일로 가져오기";
            this.radioButtonTypeExcel.Visible = false;
            this.radioButtonTypeExcel.CheckedChanged += new System.EventHandler(this.radioButtonTypeExcel_CheckedChanged);
            // 
            // radioButtonTypeOnline
            // 
            this.radioButtonTypeOnline.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonTypeOnline.BackgroundImage")));
            this.radioButtonTypeOnline.Location = new System.Drawing.Point(344, 8);
            this.radioButtonTypeOnline.Name = "radioButtonTypeOnline";
            this.radioButtonTypeOnline.Size = new System.Drawing.Size(168, 28);
            this.radioButtonTypeOnline.TabIndex = 39;
            this.radioButtonTypeOnline.Text = "은행에 접속하여 가져오기";
            this.radioButtonTypeOnline.Visible = false;
            this.radioButtonTypeOnline.CheckedChanged += new System.EventHandler(this.radioButtonTypeOnline_CheckedChanged);
            // 
            // pictureBoxBg2
            // 
            this.pictureBoxBg2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxBg2.BackgroundImage")));
            this.pictureBoxBg2.Location = new System.Drawing.Point(0, -1);
            this.pictureBoxBg2.Name = "pictureBoxBg2";
            this.pictureBoxBg2.Size = new System.Drawing.Size(820, 550);
            this.pictureBoxBg2.TabIndex = 40;
            this.pictureBoxBg2.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.radioButtonBoth);
            this.panel2.Controls.Add(this.textBox1);
            this.panel2.Controls.Add(this.textBox2);
            this.panel2.Controls.Add(this.radioButtonNoteMemo);
            this.panel2.Controls.Add(this.labelRadioTitle);
            this.panel2.Controls.Add(this.radioButtonAcquaintance);
            this.panel2.Location = new System.Drawing.Point(6, 44);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(348, 28);
            this.panel2.TabIndex = 37;
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // radioButtonBoth
            // 
            this.radioButtonBoth.Location = new System.Drawing.Point(281, 4);
            this.radioButtonBoth.Name = "radioButtonBoth";
            this.radioButtonBoth.Size = new System.Drawing.Size(48, 22);
            this.radioButtonBoth.TabIndex = 36;
            this.radioButtonBoth.Text = "둘다";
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
            this.radioButtonNoteMemo.Location = new System.Drawing.Point(180, 4);
            this.radioButtonNoteMemo.Name = "radioButtonNoteMemo";
            this.radioButtonNoteMemo.Size = new System.Drawing.Size(97, 22);
            this.radioButtonNoteMemo.TabIndex = 34;
            this.radioButtonNoteMemo.Text = "상세설명으로";
            this.radioButtonNoteMemo.CheckedChanged += new System.EventHandler(this.radioButtonNoteMemo_CheckedChanged);
            // 
            // labelRadioTitle
            // 
            this.labelRadioTitle.BackColor = System.Drawing.Color.White;
            this.labelRadioTitle.Location = new System.Drawing.Point(4, 3);
            this.labelRadioTitle.Name = "labelRadioTitle";
            this.labelRadioTitle.Size = new System.Drawing.Size(99, 24);
            this.labelRadioTitle.TabIndex = 35;
            this.labelRadioTitle.Text = "은행 내역 설정 :";
            this.labelRadioTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radioButtonAcquaintance
            // 
            this.radioButtonAcquaintance.Checked = true;
            this.radioButtonAcquaintance.Location = new System.Drawing.Point(104, 4);
            this.radioButtonAcquaintance.Name = "radioButtonAcquaintance";
            this.radioButtonAcquaintance.Size = new System.Drawing.Size(74, 22);
            this.radioButtonAcquaintance.TabIndex = 33;
            this.radioButtonAcquaintance.TabStop = true;
            this.radioButtonAcquaintance.Text = "거래처로";
            this.radioButtonAcquaintance.CheckedChanged += new System.EventHandler(this.radioButtonAcquaintance_CheckedChanged);
            // 
            // labelApplyBatch
            // 
            this.labelApplyBatch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelApplyBatch.Image = ((System.Drawing.Image)(resources.GetObject("labelApplyBatch.Image")));
            this.labelApplyBatch.Location = new System.Drawing.Point(758, 44);
            this.labelApplyBatch.Name = "labelApplyBatch";
            this.labelApplyBatch.Size = new System.Drawing.Size(50, 20);
            this.labelApplyBatch.TabIndex = 3;
            this.labelApplyBatch.Text = "적 용";
            this.labelApplyBatch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelApplyBatch.Click += new System.EventHandler(this.labelApplyBatch_Click);
            // 
            // textBoxBatchData2
            // 
            this.textBoxBatchData2.Location = new System.Drawing.Point(644, 44);
            this.textBoxBatchData2.Name = "textBoxBatchData2";
            this.textBoxBatchData2.Size = new System.Drawing.Size(112, 21);
            this.textBoxBatchData2.TabIndex = 1;
            this.textBoxBatchData2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxBatchData2_MouseDown);
            this.textBoxBatchData2.Enter += new System.EventHandler(this.textBoxBatchData2_Enter);
            // 
            // comboBoxBatchType2
            // 
            this.comboBoxBatchType2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBatchType2.Items.AddRange(new object[] {
            "거래처",
            "분류항목",
            "상세설명"});
            this.comboBoxBatchType2.Location = new System.Drawing.Point(558, 44);
            this.comboBoxBatchType2.Name = "comboBoxBatchType2";
            this.comboBoxBatchType2.Size = new System.Drawing.Size(85, 20);
            this.comboBoxBatchType2.TabIndex = 0;
            this.comboBoxBatchType2.SelectedIndexChanged += new System.EventHandler(this.comboBoxBatchType2_SelectedIndexChanged);
            // 
            // labelBatchTitle
            // 
            this.labelBatchTitle.Location = new System.Drawing.Point(478, 48);
            this.labelBatchTitle.Name = "labelBatchTitle";
            this.labelBatchTitle.Size = new System.Drawing.Size(103, 14);
            this.labelBatchTitle.TabIndex = 3;
            this.labelBatchTitle.Text = "일괄적용 :";
            // 
            // checkBoxAcquaintance2
            // 
            this.checkBoxAcquaintance2.Checked = true;
            this.checkBoxAcquaintance2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAcquaintance2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkBoxAcquaintance2.Location = new System.Drawing.Point(358, 46);
            this.checkBoxAcquaintance2.Name = "checkBoxAcquaintance2";
            this.checkBoxAcquaintance2.Size = new System.Drawing.Size(202, 22);
            this.checkBoxAcquaintance2.TabIndex = 33;
            this.checkBoxAcquaintance2.Text = "새 거래처를 거래처 관리에 등록";
            // 
            // labelReadExcel
            // 
            this.labelReadExcel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelReadExcel.ForeColor = System.Drawing.Color.Firebrick;
            this.labelReadExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelReadExcel.Image")));
            this.labelReadExcel.Location = new System.Drawing.Point(666, 12);
            this.labelReadExcel.Name = "labelReadExcel";
            this.labelReadExcel.Size = new System.Drawing.Size(70, 20);
            this.labelReadExcel.TabIndex = 41;
            this.labelReadExcel.Text = "엑셀 읽기";
            this.labelReadExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelReadExcel.Click += new System.EventHandler(this.labelReadExcel_Click);
            // 
            // comboBoxBank
            // 
            this.comboBoxBank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBank.Items.AddRange(new object[] {
            "거래처",
            "분류항목",
            "상세설명"});
            this.comboBoxBank.Location = new System.Drawing.Point(514, 12);
            this.comboBoxBank.MaxDropDownItems = 12;
            this.comboBoxBank.Name = "comboBoxBank";
            this.comboBoxBank.Size = new System.Drawing.Size(150, 20);
            this.comboBoxBank.TabIndex = 43;
            // 
            // labelSave2
            // 
            this.labelSave2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSave2.Image = ((System.Drawing.Image)(resources.GetObject("labelSave2.Image")));
            this.labelSave2.Location = new System.Drawing.Point(558, 68);
            this.labelSave2.Name = "labelSave2";
            this.labelSave2.Size = new System.Drawing.Size(245, 20);
            this.labelSave2.TabIndex = 44;
            this.labelSave2.Text = "등록 체크된 자료들을 가계부에 저장";
            this.labelSave2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSave2.Click += new System.EventHandler(this.labelSave2_Click);
            // 
            // comboBoxBankID
            // 
            this.comboBoxBankID.Items.AddRange(new object[] {
            "거래처",
            "분류항목",
            "상세설명"});
            this.comboBoxBankID.Location = new System.Drawing.Point(800, 58);
            this.comboBoxBankID.Name = "comboBoxBankID";
            this.comboBoxBankID.Size = new System.Drawing.Size(168, 20);
            this.comboBoxBankID.TabIndex = 45;
            this.comboBoxBankID.Text = "통장을 선택해주십시오";
            this.comboBoxBankID.Visible = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "엑셀파일(XLS,CSV)|*.xls;*.csv";
            // 
            // labelTreeGuide
            // 
            this.labelTreeGuide.Location = new System.Drawing.Point(6, 72);
            this.labelTreeGuide.Name = "labelTreeGuide";
            this.labelTreeGuide.Size = new System.Drawing.Size(528, 12);
            this.labelTreeGuide.TabIndex = 46;
            this.labelTreeGuide.Text = "[인터넷 뱅킹->거래내역조회] 에서 입출금 거래 내역을 엑셀 파일로 받아서 읽으시면" +
                " 됩니다.";
            // 
            // labelSelectAll
            // 
            this.labelSelectAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSelectAll.ForeColor = System.Drawing.Color.Black;
            this.labelSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("labelSelectAll.Image")));
            this.labelSelectAll.Location = new System.Drawing.Point(738, 12);
            this.labelSelectAll.Name = "labelSelectAll";
            this.labelSelectAll.Size = new System.Drawing.Size(70, 20);
            this.labelSelectAll.TabIndex = 47;
            this.labelSelectAll.Text = "모두 선택";
            this.labelSelectAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSelectAll.Click += new System.EventHandler(this.labelSelectAll_Click);
            // 
            // uc_main
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.uc_itemTree1);
            this.Controls.Add(this.radioButtonTypeExcel);
            this.Controls.Add(this.labelSelectAll);
            this.Controls.Add(this.labelTreeGuide);
            this.Controls.Add(this.comboBoxBankID);
            this.Controls.Add(this.comboBoxBank);
            this.Controls.Add(this.dw_list);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.radioButtonTypeOnline);
            this.Controls.Add(this.labelSave2);
            this.Controls.Add(this.labelReadExcel);
            this.Controls.Add(this.comboBoxBatchType2);
            this.Controls.Add(this.checkBoxAcquaintance2);
            this.Controls.Add(this.labelBatchTitle);
            this.Controls.Add(this.textBoxBatchData2);
            this.Controls.Add(this.labelApplyBatch);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pictureBoxBg2);
            this.Controls.Add(this.panelBatch);
            this.Controls.Add(this.groupBoxGuide);
            this.Controls.Add(this.dw_client_mini);
            this.Controls.Add(this.checkedListBoxBankID);
            this.Controls.Add(this.labelGuide);
            this.Controls.Add(this.checkedListBoxBank);
            this.Controls.Add(this.checkBoxBankNew);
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
            this.Controls.Add(this.labelSave);
            this.Controls.Add(this.labelSetBank);
            this.Controls.Add(this.labelLastAutoDate);
            this.Controls.Add(this.labelGetFromBank);
            this.Controls.Add(this.listBoxStatus);
            this.Controls.Add(this.pictureBoxBg);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.panel1);
            this.Name = "uc_main";
            this.Size = new System.Drawing.Size(826, 555);
            this.Load += new System.EventHandler(this.uc_main_Load);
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
            this.groupBoxGuide.ResumeLayout(false);
            this.panelBatch.ResumeLayout(false);
            this.panelBatch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBg2)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
