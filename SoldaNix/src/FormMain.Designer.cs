using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using Sybase.DataWindow;
 
namespace SoldaNix
{
	public partial class FormMain : System.Windows.Forms.Form
	{
	/// <summary>
	/// The background picture is added last so it stays behind every other control.
	/// </summary>
	private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormMain));
			this.pictureBoxBanner = new System.Windows.Forms.PictureBox();
			this.pictureBoxClose = new System.Windows.Forms.PictureBox();
			this.pictureBoxBt1 = new System.Windows.Forms.PictureBox();
			this.pictureBoxBt2 = new System.Windows.Forms.PictureBox();
			this.pictureBoxBt3 = new System.Windows.Forms.PictureBox();
			this.pictureBoxBt4 = new System.Windows.Forms.PictureBox();
			this.pictureBoxBt5 = new System.Windows.Forms.PictureBox();
			this.pictureBoxBt6 = new System.Windows.Forms.PictureBox();
			this.comboBoxCar = new System.Windows.Forms.ComboBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label12 = new System.Windows.Forms.Label();
			this.labelCarDelete = new System.Windows.Forms.Label();
			this.labelCarSave = new System.Windows.Forms.Label();
			this.dw_car_information = new Sybase.DataWindow.DataWindowControl();
			this.labelTitle = new System.Windows.Forms.Label();
			this.pictureBoxBg = new System.Windows.Forms.PictureBox();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
			this.panel2 = new System.Windows.Forms.Panel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.comboBoxOilBank = new System.Windows.Forms.ComboBox();
			this.labelOilBankDelete = new System.Windows.Forms.Label();
			this.textBoxOilBankName = new System.Windows.Forms.TextBox();
			this.labelOilBankAdd = new System.Windows.Forms.Label();
			this.labelOilBankSave = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.labelPrint = new System.Windows.Forms.Label();
			this.comboBoxFuelSort2 = new System.Windows.Forms.ComboBox();
			this.comboBoxFuelSort = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.dw_fuel = new Sybase.DataWindow.DataWindowControl();
			this.labelFuelAdd = new System.Windows.Forms.Label();
			this.labelFuelDelete = new System.Windows.Forms.Label();
			this.labelFuelSave = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.comboBoxDriveSort2 = new System.Windows.Forms.ComboBox();
			this.comboBoxDriveSort = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.labelDriveSave = new System.Windows.Forms.Label();
			this.labelDriveDelete = new System.Windows.Forms.Label();
			this.labelDriveAdd = new System.Windows.Forms.Label();
			this.dw_driveNote = new Sybase.DataWindow.DataWindowControl();
			this.panel4 = new System.Windows.Forms.Panel();
			this.label11 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.labelCheckRemainKM = new System.Windows.Forms.Label();
			this.comboBoxCheckSort2 = new System.Windows.Forms.ComboBox();
			this.comboBoxCheckSort = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.labelCheckSave = new System.Windows.Forms.Label();
			this.labelCheckDelete = new System.Windows.Forms.Label();
			this.labelCheckAdd = new System.Windows.Forms.Label();
			this.dw_check = new Sybase.DataWindow.DataWindowControl();
			this.panel5 = new System.Windows.Forms.Panel();
			this.labelPrint5 = new System.Windows.Forms.Label();
			this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
			this.label4 = new System.Windows.Forms.Label();
			this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
			this.comboBoxOutputSort = new System.Windows.Forms.ComboBox();
			this.labelOutputSave = new System.Windows.Forms.Label();
			this.labelOutputDelete = new System.Windows.Forms.Label();
			this.labelOutputAdd = new System.Windows.Forms.Label();
			this.dw_output = new Sybase.DataWindow.DataWindowControl();
			this.panel6 = new System.Windows.Forms.Panel();
			this.dateTimePickerFuelTo = new System.Windows.Forms.DateTimePicker();
			this.label13 = new System.Windows.Forms.Label();
			this.dateTimePickerFuelFrom = new System.Windows.Forms.DateTimePicker();
			this.labelPrint6 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.comboBoxStYear = new System.Windows.Forms.ComboBox();
			this.labelAvgFuel = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.dw_st_output_total = new Sybase.DataWindow.DataWindowControl();
			this.labelNowKm = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.dw_st_fuel = new Sybase.DataWindow.DataWindowControl();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel6.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBoxBanner
			// 
			this.pictureBoxBanner.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBoxBanner.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxBanner.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxBanner.Image")));
			this.pictureBoxBanner.Location = new System.Drawing.Point(14, 358);
			this.pictureBoxBanner.Name = "pictureBoxBanner";
			this.pictureBoxBanner.Size = new System.Drawing.Size(85, 74);
			this.pictureBoxBanner.TabIndex = 406;
			this.pictureBoxBanner.TabStop = false;
			this.pictureBoxBanner.Click += new System.EventHandler(this.pictureBoxBanner_Click);
			// 
			// pictureBoxClose
			// 
			this.pictureBoxClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxClose.BackgroundImage")));
			this.pictureBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxClose.Location = new System.Drawing.Point(784, 7);
			this.pictureBoxClose.Name = "pictureBoxClose";
			this.pictureBoxClose.Size = new System.Drawing.Size(14, 13);
			this.pictureBoxClose.TabIndex = 407;
			this.pictureBoxClose.TabStop = false;
			this.pictureBoxClose.Click += new System.EventHandler(this.pictureBoxClose_Click);
			// 
			// pictureBoxBt1
			// 
			this.pictureBoxBt1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxBt1.BackgroundImage")));
			this.pictureBoxBt1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxBt1.Location = new System.Drawing.Point(14, 71);
			this.pictureBoxBt1.Name = "pictureBoxBt1";
			this.pictureBoxBt1.Size = new System.Drawing.Size(86, 23);
			this.pictureBoxBt1.TabIndex = 408;
			this.pictureBoxBt1.TabStop = false;
			this.pictureBoxBt1.Click += new System.EventHandler(this.pictureBoxBt1_Click);
			// 
			// pictureBoxBt2
			// 
			this.pictureBoxBt2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxBt2.BackgroundImage")));
			this.pictureBoxBt2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxBt2.Location = new System.Drawing.Point(18, 418);
			this.pictureBoxBt2.Name = "pictureBoxBt2";
			this.pictureBoxBt2.Size = new System.Drawing.Size(85, 27);
			this.pictureBoxBt2.TabIndex = 409;
			this.pictureBoxBt2.TabStop = false;
			this.pictureBoxBt2.Visible = false;
			this.pictureBoxBt2.Click += new System.EventHandler(this.pictureBoxBt2_Click);
			// 
			// pictureBoxBt3
			// 
			this.pictureBoxBt3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxBt3.BackgroundImage")));
			this.pictureBoxBt3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxBt3.Location = new System.Drawing.Point(14, 104);
			this.pictureBoxBt3.Name = "pictureBoxBt3";
			this.pictureBoxBt3.Size = new System.Drawing.Size(86, 23);
			this.pictureBoxBt3.TabIndex = 410;
			this.pictureBoxBt3.TabStop = false;
			this.pictureBoxBt3.Click += new System.EventHandler(this.pictureBoxBt3_Click);
			// 
			// pictureBoxBt4
			// 
			this.pictureBoxBt4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxBt4.BackgroundImage")));
			this.pictureBoxBt4.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxBt4.Location = new System.Drawing.Point(14, 131);
			this.pictureBoxBt4.Name = "pictureBoxBt4";
			this.pictureBoxBt4.Size = new System.Drawing.Size(86, 23);
			this.pictureBoxBt4.TabIndex = 411;
			this.pictureBoxBt4.TabStop = false;
			this.pictureBoxBt4.Click += new System.EventHandler(this.pictureBoxBt4_Click);
			// 
			// pictureBoxBt5
			// 
			this.pictureBoxBt5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxBt5.BackgroundImage")));
			this.pictureBoxBt5.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxBt5.Location = new System.Drawing.Point(14, 158);
			this.pictureBoxBt5.Name = "pictureBoxBt5";
			this.pictureBoxBt5.Size = new System.Drawing.Size(86, 23);
			this.pictureBoxBt5.TabIndex = 412;
			this.pictureBoxBt5.TabStop = false;
			this.pictureBoxBt5.Click += new System.EventHandler(this.pictureBoxBt5_Click);
			// 
			// pictureBoxBt6
			// 
			this.pictureBoxBt6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxBt6.BackgroundImage")));
			this.pictureBoxBt6.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxBt6.Location = new System.Drawing.Point(14, 185);
			this.pictureBoxBt6.Name = "pictureBoxBt6";
			this.pictureBoxBt6.Size = new System.Drawing.Size(86, 23);
			this.pictureBoxBt6.TabIndex = 413;
			this.pictureBoxBt6.TabStop = false;
			this.pictureBoxBt6.Click += new System.EventHandler(this.pictureBoxBt6_Click);
			// 
			// comboBoxCar
			// 
			this.comboBoxCar.Cursor = System.Windows.Forms.Cursors.Hand;
			this.comboBoxCar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCar.Location = new System.Drawing.Point(14, 40);
			this.comboBoxCar.MaxDropDownItems = 20;
			this.comboBoxCar.Name = "comboBoxCar";
			this.comboBoxCar.Size = new System.Drawing.Size(85, 20);
			this.comboBoxCar.TabIndex = 414;
			this.comboBoxCar.SelectedIndexChanged += new System.EventHandler(this.comboBoxCar_SelectedIndexChanged);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.label12);
			this.panel1.Controls.Add(this.labelCarDelete);
			this.panel1.Controls.Add(this.labelCarSave);
			this.panel1.Controls.Add(this.dw_car_information);
			this.panel1.Location = new System.Drawing.Point(47, 248);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(31, 27);
			this.panel1.TabIndex = 415;
			this.panel1.Visible = false;
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Location = new System.Drawing.Point(108, 22);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(296, 23);
			this.label12.TabIndex = 21;
			this.label12.Text = "(차량 이름 외에는 참고 용도의 선택 입력입니다.)";
			// 
			// labelCarDelete
			// 
			this.labelCarDelete.BackColor = System.Drawing.Color.Transparent;
			this.labelCarDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelCarDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelCarDelete.Image")));
			this.labelCarDelete.Location = new System.Drawing.Point(499, 19);
			this.labelCarDelete.Name = "labelCarDelete";
			this.labelCarDelete.Size = new System.Drawing.Size(76, 20);
			this.labelCarDelete.TabIndex = 19;
			this.labelCarDelete.Text = "삭  제";
			this.labelCarDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelCarDelete.Click += new System.EventHandler(this.labelCarDelete_Click);
			// 
			// labelCarSave
			// 
			this.labelCarSave.BackColor = System.Drawing.Color.Transparent;
			this.labelCarSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelCarSave.Image = ((System.Drawing.Image)(resources.GetObject("labelCarSave.Image")));
			this.labelCarSave.Location = new System.Drawing.Point(577, 19);
			this.labelCarSave.Name = "labelCarSave";
			this.labelCarSave.Size = new System.Drawing.Size(76, 20);
			this.labelCarSave.TabIndex = 20;
			this.labelCarSave.Text = "저  장";
			this.labelCarSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelCarSave.Click += new System.EventHandler(this.labelCarSave_Click);
			// 
			// dw_car_information
			// 
			this.dw_car_information.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
			this.dw_car_information.DataWindowObject = "dw_car_information";
			this.dw_car_information.LibraryList = "E:\\Project\\obsatec 차계부\\SoldaNix\\bin\\Debug\\soldanix.pbl";
			this.dw_car_information.Location = new System.Drawing.Point(0, -1);
			this.dw_car_information.Name = "dw_car_information";
			this.dw_car_information.Size = new System.Drawing.Size(661, 372);
			this.dw_car_information.TabIndex = 1;
			this.dw_car_information.Text = "dataWindowControl1";
			this.dw_car_information.Click += new System.EventHandler(this.dw_car_information_Click);
			// 
			// labelTitle
			// 
			this.labelTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelTitle.Image = ((System.Drawing.Image)(resources.GetObject("labelTitle.Image")));
			this.labelTitle.Location = new System.Drawing.Point(9, 7);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(552, 14);
			this.labelTitle.TabIndex = 416;
			this.labelTitle.Text = "obsatec 차계부 1.63 : www.lanrerel.example";
			this.labelTitle.Click += new System.EventHandler(this.labelTitle_Click);
			this.labelTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBg_MouseMove);
			this.labelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBg_MouseDown);
			// 
			// pictureBoxBg
			// 
			this.pictureBoxBg.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxBg.BackgroundImage")));
			this.pictureBoxBg.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxBg.Name = "pictureBoxBg";
			this.pictureBoxBg.Size = new System.Drawing.Size(805, 450);
			this.pictureBoxBg.TabIndex = 417;
			this.pictureBoxBg.TabStop = false;
			this.pictureBoxBg.Click += new System.EventHandler(this.pictureBoxBg_Click);
			this.pictureBoxBg.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBg_MouseMove);
			this.pictureBoxBg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBg_MouseDown);
			// 
			// oleDbConnection1
			// 
			this.oleDbConnection1.InfoMessage += new System.Data.OleDb.OleDbInfoMessageEventHandler(this.oleDbConnection1_InfoMessage);
			// 
			// oleDbConnection2
			// 
			this.oleDbConnection2.InfoMessage += new System.Data.OleDb.OleDbInfoMessageEventHandler(this.oleDbConnection2_InfoMessage);
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.White;
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.Controls.Add(this.groupBox2);
			this.panel2.Controls.Add(this.groupBox1);
			this.panel2.Location = new System.Drawing.Point(100, 57);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(47, 28);
			this.panel2.TabIndex = 418;
			this.panel2.Visible = false;
			this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = System.Drawing.Color.Transparent;
			this.groupBox2.Controls.Add(this.comboBoxOilBank);
			this.groupBox2.Controls.Add(this.labelOilBankDelete);
			this.groupBox2.Controls.Add(this.textBoxOilBankName);
			this.groupBox2.Controls.Add(this.labelOilBankAdd);
			this.groupBox2.Controls.Add(this.labelOilBankSave);
			this.groupBox2.Location = new System.Drawing.Point(14, 19);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(661, 61);
			this.groupBox2.TabIndex = 25;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = " 주유소 관리 ";
			this.groupBox2.Enter += new System.EventHandler(this.groupBox2_Enter);
			// 
			// comboBoxOilBank
			// 
			this.comboBoxOilBank.Cursor = System.Windows.Forms.Cursors.Hand;
			this.comboBoxOilBank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxOilBank.Location = new System.Drawing.Point(14, 28);
			this.comboBoxOilBank.Name = "comboBoxOilBank";
			this.comboBoxOilBank.Size = new System.Drawing.Size(121, 20);
			this.comboBoxOilBank.TabIndex = 19;
			this.comboBoxOilBank.SelectedIndexChanged += new System.EventHandler(this.comboBoxOilBank_SelectedIndexChanged);
			// 
			// labelOilBankDelete
			// 
			this.labelOilBankDelete.BackColor = System.Drawing.Color.Transparent;
			this.labelOilBankDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelOilBankDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelOilBankDelete.Image")));
			this.labelOilBankDelete.Location = new System.Drawing.Point(139, 28);
			this.labelOilBankDelete.Name = "labelOilBankDelete";
			this.labelOilBankDelete.Size = new System.Drawing.Size(76, 20);
			this.labelOilBankDelete.TabIndex = 21;
			this.labelOilBankDelete.Text = "주유소 삭제";
			this.labelOilBankDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelOilBankDelete.Click += new System.EventHandler(this.labelOilBankDelete_Click);
			// 
			// textBoxOilBankName
			// 
			this.textBoxOilBankName.Cursor = System.Windows.Forms.Cursors.Hand;
			this.textBoxOilBankName.Location = new System.Drawing.Point(368, 28);
			this.textBoxOilBankName.Name = "textBoxOilBankName";
			this.textBoxOilBankName.Size = new System.Drawing.Size(121, 21);
			this.textBoxOilBankName.TabIndex = 23;
			this.textBoxOilBankName.Text = "";
			this.textBoxOilBankName.TextChanged += new System.EventHandler(this.textBoxOilBankName_TextChanged);
			// 
			// labelOilBankAdd
			// 
			this.labelOilBankAdd.BackColor = System.Drawing.Color.Transparent;
			this.labelOilBankAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelOilBankAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelOilBankAdd.Image")));
			this.labelOilBankAdd.Location = new System.Drawing.Point(492, 28);
			this.labelOilBankAdd.Name = "labelOilBankAdd";
			this.labelOilBankAdd.Size = new System.Drawing.Size(76, 20);
			this.labelOilBankAdd.TabIndex = 20;
			this.labelOilBankAdd.Text = "주유소 추가";
			this.labelOilBankAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelOilBankAdd.Click += new System.EventHandler(this.labelOilBankAdd_Click);
			// 
			// labelOilBankSave
			// 
			this.labelOilBankSave.BackColor = System.Drawing.Color.Transparent;
			this.labelOilBankSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelOilBankSave.Image = ((System.Drawing.Image)(resources.GetObject("labelOilBankSave.Image")));
			this.labelOilBankSave.Location = new System.Drawing.Point(570, 28);
			this.labelOilBankSave.Name = "labelOilBankSave";
			this.labelOilBankSave.Size = new System.Drawing.Size(76, 20);
			this.labelOilBankSave.TabIndex = 22;
			this.labelOilBankSave.Text = "이름 정정";
			this.labelOilBankSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelOilBankSave.Click += new System.EventHandler(this.labelOilBankSave_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.Add(this.labelPrint);
			this.groupBox1.Controls.Add(this.comboBoxFuelSort2);
			this.groupBox1.Controls.Add(this.comboBoxFuelSort);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.dw_fuel);
			this.groupBox1.Controls.Add(this.labelFuelAdd);
			this.groupBox1.Controls.Add(this.labelFuelDelete);
			this.groupBox1.Controls.Add(this.labelFuelSave);
			this.groupBox1.Location = new System.Drawing.Point(14, 92);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(661, 303);
			this.groupBox1.TabIndex = 24;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = " 주행 / 주유 일지 (주유소를 선택후 입력하시면 [지출관리] 에 주유비가 자동 생성됩니다)";
			this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
			// 
			// labelPrint
			// 
			this.labelPrint.BackColor = System.Drawing.Color.Transparent;
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(14, 22);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 21;
			this.labelPrint.Text = "프 린 트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// comboBoxFuelSort2
			// 
			this.comboBoxFuelSort2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.comboBoxFuelSort2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFuelSort2.Items.AddRange(new object[] {
																   "오름차순",
																   "내림차순"});
			this.comboBoxFuelSort2.Location = new System.Drawing.Point(149, 23);
			this.comboBoxFuelSort2.Name = "comboBoxFuelSort2";
			this.comboBoxFuelSort2.Size = new System.Drawing.Size(99, 20);
			this.comboBoxFuelSort2.TabIndex = 20;
			this.comboBoxFuelSort2.Visible = false;
			this.comboBoxFuelSort2.SelectedIndexChanged += new System.EventHandler(this.comboBoxFuelSort2_SelectedIndexChanged);
			// 
			// comboBoxFuelSort
			// 
			this.comboBoxFuelSort.Cursor = System.Windows.Forms.Cursors.Hand;
			this.comboBoxFuelSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFuelSort.Items.AddRange(new object[] {
																  "주유일자",
																  "주유소",
																  "주유량",
																  "리터당금액"});
			this.comboBoxFuelSort.Location = new System.Drawing.Point(49, 23);
			this.comboBoxFuelSort.Name = "comboBoxFuelSort";
			this.comboBoxFuelSort.Size = new System.Drawing.Size(99, 20);
			this.comboBoxFuelSort.TabIndex = 15;
			this.comboBoxFuelSort.Visible = false;
			this.comboBoxFuelSort.SelectedIndexChanged += new System.EventHandler(this.comboBoxFuelSort_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(15, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(52, 14);
			this.label1.TabIndex = 19;
			this.label1.Text = "정렬 ";
			this.label1.Visible = false;
			this.label1.Click += new System.EventHandler(this.label1_Click);
			// 
			// dw_fuel
			// 
			this.dw_fuel.DataWindowObject = "dw_car_fuel_note";
			this.dw_fuel.LibraryList = "E:\\Project\\obsatec 차계부\\SoldaNix\\bin\\Debug\\soldanix.pbl";
			this.dw_fuel.Location = new System.Drawing.Point(14, 51);
			this.dw_fuel.Name = "dw_fuel";
			this.dw_fuel.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_fuel.Size = new System.Drawing.Size(634, 240);
			this.dw_fuel.TabIndex = 13;
			this.dw_fuel.Text = "dataWindowControl1";
			this.dw_fuel.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_fuel_ItemFocusChanged);
			this.dw_fuel.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_fuel_DataWindowKeyDown);
			this.dw_fuel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_fuel_MouseMove);
			this.dw_fuel.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_fuel_RowFocusChanging);
			this.dw_fuel.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_fuel_ItemChanged);
			this.dw_fuel.Click += new System.EventHandler(this.dw_fuel_Click);
			// 
			// labelFuelAdd
			// 
			this.labelFuelAdd.BackColor = System.Drawing.Color.Transparent;
			this.labelFuelAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelFuelAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelFuelAdd.Image")));
			this.labelFuelAdd.Location = new System.Drawing.Point(414, 22);
			this.labelFuelAdd.Name = "labelFuelAdd";
			this.labelFuelAdd.Size = new System.Drawing.Size(76, 20);
			this.labelFuelAdd.TabIndex = 16;
			this.labelFuelAdd.Text = "새로 등록";
			this.labelFuelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelFuelAdd.Click += new System.EventHandler(this.labelFuelAdd_Click);
			// 
			// labelFuelDelete
			// 
			this.labelFuelDelete.BackColor = System.Drawing.Color.Transparent;
			this.labelFuelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelFuelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelFuelDelete.Image")));
			this.labelFuelDelete.Location = new System.Drawing.Point(492, 22);
			this.labelFuelDelete.Name = "labelFuelDelete";
			this.labelFuelDelete.Size = new System.Drawing.Size(76, 20);
			this.labelFuelDelete.TabIndex = 17;
			this.labelFuelDelete.Text = "삭  제";
			this.labelFuelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelFuelDelete.Click += new System.EventHandler(this.labelFuelDelete_Click);
			// 
			// labelFuelSave
			// 
			this.labelFuelSave.BackColor = System.Drawing.Color.Transparent;
			this.labelFuelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelFuelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelFuelSave.Image")));
			this.labelFuelSave.Location = new System.Drawing.Point(570, 22);
			this.labelFuelSave.Name = "labelFuelSave";
			this.labelFuelSave.Size = new System.Drawing.Size(76, 20);
			this.labelFuelSave.TabIndex = 18;
			this.labelFuelSave.Text = "저  장";
			this.labelFuelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelFuelSave.Click += new System.EventHandler(this.labelFuelSave_Click);
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.White;
			this.panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel3.BackgroundImage")));
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel3.Controls.Add(this.comboBoxDriveSort2);
			this.panel3.Controls.Add(this.comboBoxDriveSort);
			this.panel3.Controls.Add(this.label2);
			this.panel3.Controls.Add(this.labelDriveSave);
			this.panel3.Controls.Add(this.labelDriveDelete);
			this.panel3.Controls.Add(this.labelDriveAdd);
			this.panel3.Controls.Add(this.dw_driveNote);
			this.panel3.Location = new System.Drawing.Point(13, 318);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(15, 22);
			this.panel3.TabIndex = 419;
			this.panel3.Visible = false;
			this.panel3.Paint += new System.Windows.Forms.PaintEventHandler(this.panel3_Paint);
			// 
			// comboBoxDriveSort2
			// 
			this.comboBoxDriveSort2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.comboBoxDriveSort2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDriveSort2.Items.AddRange(new object[] {
																	"오름차순",
																	"내림차순"});
			this.comboBoxDriveSort2.Location = new System.Drawing.Point(143, 10);
			this.comboBoxDriveSort2.Name = "comboBoxDriveSort2";
			this.comboBoxDriveSort2.Size = new System.Drawing.Size(99, 20);
			this.comboBoxDriveSort2.TabIndex = 23;
			this.comboBoxDriveSort2.SelectedIndexChanged += new System.EventHandler(this.comboBoxDriveSort2_SelectedIndexChanged);
			// 
			// comboBoxDriveSort
			// 
			this.comboBoxDriveSort.Cursor = System.Windows.Forms.Cursors.Hand;
			this.comboBoxDriveSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDriveSort.Items.AddRange(new object[] {
																   "주행일자",
																   "요일",
																   "출발지",
																   "도착지",
																   "구간거리",
																   "최종주행"});
			this.comboBoxDriveSort.Location = new System.Drawing.Point(43, 10);
			this.comboBoxDriveSort.Name = "comboBoxDriveSort";
			this.comboBoxDriveSort.Size = new System.Drawing.Size(99, 20);
			this.comboBoxDriveSort.TabIndex = 21;
			this.comboBoxDriveSort.SelectedIndexChanged += new System.EventHandler(this.comboBoxDriveSort_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(9, 13);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(52, 14);
			this.label2.TabIndex = 22;
			this.label2.Text = "정렬 ";
			this.label2.Click += new System.EventHandler(this.label2_Click);
			// 
			// labelDriveSave
			// 
			this.labelDriveSave.BackColor = System.Drawing.Color.Transparent;
			this.labelDriveSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDriveSave.Image = ((System.Drawing.Image)(resources.GetObject("labelDriveSave.Image")));
			this.labelDriveSave.Location = new System.Drawing.Point(600, 8);
			this.labelDriveSave.Name = "labelDriveSave";
			this.labelDriveSave.Size = new System.Drawing.Size(76, 20);
			this.labelDriveSave.TabIndex = 10;
			this.labelDriveSave.Text = "저 장";
			this.labelDriveSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDriveSave.Click += new System.EventHandler(this.labelDriveSave_Click);
			// 
			// labelDriveDelete
			// 
			this.labelDriveDelete.BackColor = System.Drawing.Color.Transparent;
			this.labelDriveDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDriveDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDriveDelete.Image")));
			this.labelDriveDelete.Location = new System.Drawing.Point(522, 8);
			this.labelDriveDelete.Name = "labelDriveDelete";
			this.labelDriveDelete.Size = new System.Drawing.Size(76, 20);
			this.labelDriveDelete.TabIndex = 9;
			this.labelDriveDelete.Text = "삭 제";
			this.labelDriveDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDriveDelete.Click += new System.EventHandler(this.labelDriveDelete_Click);
			// 
			// labelDriveAdd
			// 
			this.labelDriveAdd.BackColor = System.Drawing.Color.Transparent;
			this.labelDriveAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDriveAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelDriveAdd.Image")));
			this.labelDriveAdd.Location = new System.Drawing.Point(444, 8);
			this.labelDriveAdd.Name = "labelDriveAdd";
			this.labelDriveAdd.Size = new System.Drawing.Size(76, 20);
			this.labelDriveAdd.TabIndex = 8;
			this.labelDriveAdd.Text = "새로 등록";
			this.labelDriveAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDriveAdd.Click += new System.EventHandler(this.labelDriveAdd_Click);
			// 
			// dw_driveNote
			// 
			this.dw_driveNote.DataWindowObject = "dw_car_drive_note";
			this.dw_driveNote.LibraryList = "E:\\Project\\obsatec 차계부\\SoldaNix\\bin\\Debug\\soldanix.pbl";
			this.dw_driveNote.Location = new System.Drawing.Point(7, 37);
			this.dw_driveNote.Name = "dw_driveNote";
			this.dw_driveNote.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_driveNote.Size = new System.Drawing.Size(671, 362);
			this.dw_driveNote.TabIndex = 7;
			this.dw_driveNote.Text = "dataWindowControl1";
			this.dw_driveNote.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_driveNote_ItemFocusChanged);
			this.dw_driveNote.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_driveNote_MouseMove);
			this.dw_driveNote.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_driveNote_RowFocusChanging);
			this.dw_driveNote.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_driveNote_ItemChanged);
			this.dw_driveNote.Click += new System.EventHandler(this.dw_driveNote_Click);
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.White;
			this.panel4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel4.BackgroundImage")));
			this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel4.Controls.Add(this.label11);
			this.panel4.Controls.Add(this.label9);
			this.panel4.Controls.Add(this.labelCheckRemainKM);
			this.panel4.Controls.Add(this.comboBoxCheckSort2);
			this.panel4.Controls.Add(this.comboBoxCheckSort);
			this.panel4.Controls.Add(this.label3);
			this.panel4.Controls.Add(this.labelCheckSave);
			this.panel4.Controls.Add(this.labelCheckDelete);
			this.panel4.Controls.Add(this.labelCheckAdd);
			this.panel4.Controls.Add(this.dw_check);
			this.panel4.Location = new System.Drawing.Point(59, 283);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(23, 20);
			this.panel4.TabIndex = 420;
			this.panel4.Visible = false;
			this.panel4.Paint += new System.Windows.Forms.PaintEventHandler(this.panel4_Paint);
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label11.Image = ((System.Drawing.Image)(resources.GetObject("label11.Image")));
			this.label11.Location = new System.Drawing.Point(367, 9);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(76, 20);
			this.label11.TabIndex = 32;
			this.label11.Text = "프 린 트";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label11.Click += new System.EventHandler(this.label11_Click);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.LightGray;
			this.label9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label9.Location = new System.Drawing.Point(8, 379);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(670, 20);
			this.label9.TabIndex = 31;
			this.label9.Text = "각 항목에서 우측의 [점검] 을 클릭하시면 상세한 점검 일지를 작성할 수 있으며 남은 점검 km 가 자동 계산됩니다.";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelCheckRemainKM
			// 
			this.labelCheckRemainKM.BackColor = System.Drawing.Color.LightSteelBlue;
			this.labelCheckRemainKM.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelCheckRemainKM.ForeColor = System.Drawing.Color.Black;
			this.labelCheckRemainKM.Location = new System.Drawing.Point(240, 11);
			this.labelCheckRemainKM.Name = "labelCheckRemainKM";
			this.labelCheckRemainKM.Size = new System.Drawing.Size(122, 20);
			this.labelCheckRemainKM.TabIndex = 30;
			this.labelCheckRemainKM.Text = "현재 : 000,000 km";
			this.labelCheckRemainKM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBoxCheckSort2
			// 
			this.comboBoxCheckSort2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.comboBoxCheckSort2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCheckSort2.Items.AddRange(new object[] {
																	"오름차순",
																	"내림차순"});
			this.comboBoxCheckSort2.Location = new System.Drawing.Point(148, 11);
			this.comboBoxCheckSort2.Name = "comboBoxCheckSort2";
			this.comboBoxCheckSort2.Size = new System.Drawing.Size(91, 20);
			this.comboBoxCheckSort2.TabIndex = 29;
			this.comboBoxCheckSort2.SelectedIndexChanged += new System.EventHandler(this.comboBoxCheckSort2_SelectedIndexChanged);
			// 
			// comboBoxCheckSort
			// 
			this.comboBoxCheckSort.Cursor = System.Windows.Forms.Cursors.Hand;
			this.comboBoxCheckSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCheckSort.Items.AddRange(new object[] {
																   "구분",
																   "부품",
																   "주기",
																   "단위",
																   "최근점검일",
																   "최근점검km",
																   "남은점검km"});
			this.comboBoxCheckSort.Location = new System.Drawing.Point(40, 11);
			this.comboBoxCheckSort.Name = "comboBoxCheckSort";
			this.comboBoxCheckSort.Size = new System.Drawing.Size(108, 20);
			this.comboBoxCheckSort.TabIndex = 27;
			this.comboBoxCheckSort.SelectedIndexChanged += new System.EventHandler(this.comboBoxCheckSort_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(8, 14);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(52, 14);
			this.label3.TabIndex = 28;
			this.label3.Text = "정렬 ";
			// 
			// labelCheckSave
			// 
			this.labelCheckSave.BackColor = System.Drawing.Color.Transparent;
			this.labelCheckSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelCheckSave.Image = ((System.Drawing.Image)(resources.GetObject("labelCheckSave.Image")));
			this.labelCheckSave.Location = new System.Drawing.Point(600, 9);
			this.labelCheckSave.Name = "labelCheckSave";
			this.labelCheckSave.Size = new System.Drawing.Size(76, 20);
			this.labelCheckSave.TabIndex = 26;
			this.labelCheckSave.Text = "저 장";
			this.labelCheckSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelCheckSave.Click += new System.EventHandler(this.labelCheckSave_Click);
			// 
			// labelCheckDelete
			// 
			this.labelCheckDelete.BackColor = System.Drawing.Color.Transparent;
			this.labelCheckDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelCheckDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelCheckDelete.Image")));
			this.labelCheckDelete.Location = new System.Drawing.Point(522, 9);
			this.labelCheckDelete.Name = "labelCheckDelete";
			this.labelCheckDelete.Size = new System.Drawing.Size(76, 20);
			this.labelCheckDelete.TabIndex = 25;
			this.labelCheckDelete.Text = "삭 제";
			this.labelCheckDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelCheckDelete.Click += new System.EventHandler(this.labelCheckDelete_Click);
			// 
			// labelCheckAdd
			// 
			this.labelCheckAdd.BackColor = System.Drawing.Color.Transparent;
			this.labelCheckAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelCheckAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelCheckAdd.Image")));
			this.labelCheckAdd.Location = new System.Drawing.Point(445, 9);
			this.labelCheckAdd.Name = "labelCheckAdd";
			this.labelCheckAdd.Size = new System.Drawing.Size(76, 20);
			this.labelCheckAdd.TabIndex = 24;
			this.labelCheckAdd.Text = "새로 등록";
			this.labelCheckAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelCheckAdd.Click += new System.EventHandler(this.labelCheckAdd_Click);
			// 
			// dw_check
			// 
			this.dw_check.DataWindowObject = "dw_car_check";
			this.dw_check.LibraryList = "E:\\Project\\obsatec 차계부\\SoldaNix\\bin\\Debug\\soldanix.pbl";
			this.dw_check.Location = new System.Drawing.Point(8, 36);
			this.dw_check.Name = "dw_check";
			this.dw_check.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Native;
			this.dw_check.Size = new System.Drawing.Size(670, 342);
			this.dw_check.TabIndex = 0;
			this.dw_check.Text = "dataWindowControl1";
			this.dw_check.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_check_ItemFocusChanged);
			this.dw_check.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_check_DataWindowKeyDown);
			this.dw_check.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_check_MouseMove);
			this.dw_check.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_check_RowFocusChanging);
			this.dw_check.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_check_ItemChanged);
			this.dw_check.Click += new System.EventHandler(this.dataWindowControl1_Click);
			// 
			// panel5
			// 
			this.panel5.BackColor = System.Drawing.Color.White;
			this.panel5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel5.BackgroundImage")));
			this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel5.Controls.Add(this.labelPrint5);
			this.panel5.Controls.Add(this.dateTimePickerTo);
			this.panel5.Controls.Add(this.label4);
			this.panel5.Controls.Add(this.dateTimePickerFrom);
			this.panel5.Controls.Add(this.comboBoxOutputSort);
			this.panel5.Controls.Add(this.labelOutputSave);
			this.panel5.Controls.Add(this.labelOutputDelete);
			this.panel5.Controls.Add(this.labelOutputAdd);
			this.panel5.Controls.Add(this.dw_output);
			this.panel5.Location = new System.Drawing.Point(13, 279);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(25, 22);
			this.panel5.TabIndex = 421;
			this.panel5.Visible = false;
			// 
			// labelPrint5
			// 
			this.labelPrint5.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint5.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint5.Image")));
			this.labelPrint5.Location = new System.Drawing.Point(369, 7);
			this.labelPrint5.Name = "labelPrint5";
			this.labelPrint5.Size = new System.Drawing.Size(76, 20);
			this.labelPrint5.TabIndex = 422;
			this.labelPrint5.Text = "프 린 트";
			this.labelPrint5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint5.Click += new System.EventHandler(this.labelPrint5_Click);
			// 
			// dateTimePickerTo
			// 
			this.dateTimePickerTo.Location = new System.Drawing.Point(234, 8);
			this.dateTimePickerTo.Name = "dateTimePickerTo";
			this.dateTimePickerTo.Size = new System.Drawing.Size(117, 21);
			this.dateTimePickerTo.TabIndex = 421;
			this.dateTimePickerTo.ValueChanged += new System.EventHandler(this.dateTimePicker2_ValueChanged);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(217, 14);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(17, 12);
			this.label4.TabIndex = 420;
			this.label4.Text = "~";
			// 
			// dateTimePickerFrom
			// 
			this.dateTimePickerFrom.Location = new System.Drawing.Point(98, 9);
			this.dateTimePickerFrom.Name = "dateTimePickerFrom";
			this.dateTimePickerFrom.Size = new System.Drawing.Size(117, 21);
			this.dateTimePickerFrom.TabIndex = 419;
			this.dateTimePickerFrom.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
			// 
			// comboBoxOutputSort
			// 
			this.comboBoxOutputSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxOutputSort.Items.AddRange(new object[] {
																	"[전체]",
																	"-------",
																	"검사비",
																	"견인료",
																	"범칙금",
																	"보험료",
																	"소모품",
																	"수리비",
																	"세차비",
																	"세금",
																	"장식품",
																	"정비비",
																	"주유비",
																	"주차비",
																	"통행료",
																	"할부금",
																	"합의금",
																	"기타"});
			this.comboBoxOutputSort.Location = new System.Drawing.Point(5, 8);
			this.comboBoxOutputSort.MaxDropDownItems = 20;
			this.comboBoxOutputSort.Name = "comboBoxOutputSort";
			this.comboBoxOutputSort.Size = new System.Drawing.Size(91, 20);
			this.comboBoxOutputSort.TabIndex = 418;
			this.comboBoxOutputSort.SelectedIndexChanged += new System.EventHandler(this.comboBoxOutputSort_SelectedIndexChanged);
			// 
			// labelOutputSave
			// 
			this.labelOutputSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelOutputSave.Image = ((System.Drawing.Image)(resources.GetObject("labelOutputSave.Image")));
			this.labelOutputSave.Location = new System.Drawing.Point(601, 7);
			this.labelOutputSave.Name = "labelOutputSave";
			this.labelOutputSave.Size = new System.Drawing.Size(76, 20);
			this.labelOutputSave.TabIndex = 417;
			this.labelOutputSave.Text = "저 장";
			this.labelOutputSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelOutputSave.Click += new System.EventHandler(this.labelOutputSave_Click);
			// 
			// labelOutputDelete
			// 
			this.labelOutputDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelOutputDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelOutputDelete.Image")));
			this.labelOutputDelete.Location = new System.Drawing.Point(524, 7);
			this.labelOutputDelete.Name = "labelOutputDelete";
			this.labelOutputDelete.Size = new System.Drawing.Size(76, 20);
			this.labelOutputDelete.TabIndex = 416;
			this.labelOutputDelete.Text = "삭 제";
			this.labelOutputDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelOutputDelete.Click += new System.EventHandler(this.labelOutputDelete_Click);
			// 
			// labelOutputAdd
			// 
			this.labelOutputAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelOutputAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelOutputAdd.Image")));
			this.labelOutputAdd.Location = new System.Drawing.Point(447, 7);
			this.labelOutputAdd.Name = "labelOutputAdd";
			this.labelOutputAdd.Size = new System.Drawing.Size(76, 20);
			this.labelOutputAdd.TabIndex = 415;
			this.labelOutputAdd.Text = "새로 등록";
			this.labelOutputAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelOutputAdd.Click += new System.EventHandler(this.labelOutputAdd_Click);
			// 
			// dw_output
			// 
			this.dw_output.DataWindowObject = "dw_car_buy";
			this.dw_output.LibraryList = "E:\\Project\\obsatec 차계부\\SoldaNix\\bin\\Debug\\soldanix.pbl";
			this.dw_output.Location = new System.Drawing.Point(4, 33);
			this.dw_output.Name = "dw_output";
			this.dw_output.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Native;
			this.dw_output.Size = new System.Drawing.Size(675, 368);
			this.dw_output.TabIndex = 414;
			this.dw_output.Text = "dataWindowControl1";
			this.dw_output.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_output_ItemFocusChanged);
			this.dw_output.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_output_DataWindowKeyDown);
			this.dw_output.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_output_MouseMove);
			this.dw_output.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_output_RowFocusChanging);
			this.dw_output.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_output_KeyDown);
			this.dw_output.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_output_ItemChanged);
			// 
			// panel6
			// 
			this.panel6.BackColor = System.Drawing.Color.White;
			this.panel6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel6.BackgroundImage")));
			this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel6.Controls.Add(this.dateTimePickerFuelTo);
			this.panel6.Controls.Add(this.label13);
			this.panel6.Controls.Add(this.dateTimePickerFuelFrom);
			this.panel6.Controls.Add(this.labelPrint6);
			this.panel6.Controls.Add(this.label8);
			this.panel6.Controls.Add(this.comboBoxStYear);
			this.panel6.Controls.Add(this.labelAvgFuel);
			this.panel6.Controls.Add(this.label10);
			this.panel6.Controls.Add(this.dw_st_output_total);
			this.panel6.Controls.Add(this.labelNowKm);
			this.panel6.Controls.Add(this.label7);
			this.panel6.Controls.Add(this.label6);
			this.panel6.Controls.Add(this.label5);
			this.panel6.Controls.Add(this.dw_st_fuel);
			this.panel6.Location = new System.Drawing.Point(123, 89);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(684, 305);
			this.panel6.TabIndex = 422;
			this.panel6.Visible = false;
			// 
			// dateTimePickerFuelTo
			// 
			this.dateTimePickerFuelTo.CustomFormat = "yyyy/MM/dd";
			this.dateTimePickerFuelTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerFuelTo.Location = new System.Drawing.Point(381, 37);
			this.dateTimePickerFuelTo.Name = "dateTimePickerFuelTo";
			this.dateTimePickerFuelTo.Size = new System.Drawing.Size(85, 21);
			this.dateTimePickerFuelTo.TabIndex = 35;
			this.dateTimePickerFuelTo.ValueChanged += new System.EventHandler(this.dateTimePickerFuelTo_ValueChanged);
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label13.Location = new System.Drawing.Point(363, 42);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(20, 16);
			this.label13.TabIndex = 36;
			this.label13.Text = "~";
			// 
			// dateTimePickerFuelFrom
			// 
			this.dateTimePickerFuelFrom.CustomFormat = "yyyy/MM/dd";
			this.dateTimePickerFuelFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerFuelFrom.Location = new System.Drawing.Point(273, 37);
			this.dateTimePickerFuelFrom.Name = "dateTimePickerFuelFrom";
			this.dateTimePickerFuelFrom.Size = new System.Drawing.Size(86, 21);
			this.dateTimePickerFuelFrom.TabIndex = 34;
			this.dateTimePickerFuelFrom.ValueChanged += new System.EventHandler(this.dateTimePickerFuelFrom_ValueChanged);
			// 
			// labelPrint6
			// 
			this.labelPrint6.BackColor = System.Drawing.Color.Transparent;
			this.labelPrint6.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint6.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint6.Image")));
			this.labelPrint6.Location = new System.Drawing.Point(322, 74);
			this.labelPrint6.Name = "labelPrint6";
			this.labelPrint6.Size = new System.Drawing.Size(76, 20);
			this.labelPrint6.TabIndex = 33;
			this.labelPrint6.Text = "프 린 트";
			this.labelPrint6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint6.Click += new System.EventHandler(this.labelPrint6_Click);
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label8.Location = new System.Drawing.Point(136, 78);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(101, 16);
			this.label8.TabIndex = 17;
			this.label8.Text = "(단위 : 1,000 원)";
			// 
			// comboBoxStYear
			// 
			this.comboBoxStYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxStYear.Location = new System.Drawing.Point(240, 74);
			this.comboBoxStYear.Name = "comboBoxStYear";
			this.comboBoxStYear.Size = new System.Drawing.Size(78, 20);
			this.comboBoxStYear.TabIndex = 16;
			this.comboBoxStYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxStYear_SelectedIndexChanged);
			// 
			// labelAvgFuel
			// 
			this.labelAvgFuel.BackColor = System.Drawing.Color.Transparent;
			this.labelAvgFuel.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.labelAvgFuel.Location = new System.Drawing.Point(101, 43);
			this.labelAvgFuel.Name = "labelAvgFuel";
			this.labelAvgFuel.Size = new System.Drawing.Size(112, 16);
			this.labelAvgFuel.TabIndex = 15;
			this.labelAvgFuel.Text = "10.00 km / L";
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label10.Location = new System.Drawing.Point(10, 42);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(93, 16);
			this.label10.TabIndex = 14;
			this.label10.Text = "▶ 평균 연비 :";
			// 
			// dw_st_output_total
			// 
			this.dw_st_output_total.DataWindowObject = "dw_stastics_output_month";
			this.dw_st_output_total.LibraryList = "E:\\Project\\obsatec 차계부\\SoldaNix\\bin\\Debug\\soldanix.pbl";
			this.dw_st_output_total.Location = new System.Drawing.Point(11, 101);
			this.dw_st_output_total.Name = "dw_st_output_total";
			this.dw_st_output_total.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Native;
			this.dw_st_output_total.Size = new System.Drawing.Size(668, 293);
			this.dw_st_output_total.TabIndex = 12;
			this.dw_st_output_total.Text = "dataWindowControl3";
			// 
			// labelNowKm
			// 
			this.labelNowKm.BackColor = System.Drawing.Color.Transparent;
			this.labelNowKm.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.labelNowKm.Location = new System.Drawing.Point(101, 17);
			this.labelNowKm.Name = "labelNowKm";
			this.labelNowKm.Size = new System.Drawing.Size(73, 16);
			this.labelNowKm.TabIndex = 10;
			this.labelNowKm.Text = "000,000 km";
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label7.Location = new System.Drawing.Point(10, 78);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(421, 16);
			this.label7.TabIndex = 3;
			this.label7.Text = "▶ 년도별 지출 통계  ";
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label6.Location = new System.Drawing.Point(10, 16);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(85, 16);
			this.label6.TabIndex = 2;
			this.label6.Text = "▶ 현재 주행 : 000,000 km";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label5.Location = new System.Drawing.Point(270, 17);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(196, 16);
			this.label5.TabIndex = 1;
			this.label5.Text = "▶ 기간내 주유소별 연비 (km / L)";
			// 
			// dw_st_fuel
			// 
			this.dw_st_fuel.DataWindowObject = "dw_stastics";
			this.dw_st_fuel.LibraryList = "E:\\Project\\obsatec 차계부\\SoldaNix\\bin\\Debug\\soldanix.pbl";
			this.dw_st_fuel.Location = new System.Drawing.Point(472, 13);
			this.dw_st_fuel.Name = "dw_st_fuel";
			this.dw_st_fuel.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Native;
			this.dw_st_fuel.Size = new System.Drawing.Size(205, 73);
			this.dw_st_fuel.TabIndex = 0;
			this.dw_st_fuel.Text = "dataWindowControl1";
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
			this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox1.Location = new System.Drawing.Point(14, 218);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(86, 23);
			this.pictureBox1.TabIndex = 423;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			// 
			// pictureBox2
			// 
			this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(6, 278);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(85, 74);
			this.pictureBox2.TabIndex = 424;
			this.pictureBox2.TabStop = false;
			this.pictureBox2.Visible = false;
			this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
			// 
			// FormMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(805, 443);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel6);
			this.Controls.Add(this.panel5);
			this.Controls.Add(this.pictureBoxBanner);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.comboBoxCar);
			this.Controls.Add(this.pictureBoxBt6);
			this.Controls.Add(this.pictureBoxBt5);
			this.Controls.Add(this.pictureBoxBt4);
			this.Controls.Add(this.pictureBoxBt3);
			this.Controls.Add(this.pictureBoxBt2);
			this.Controls.Add(this.pictureBoxBt1);
			this.Controls.Add(this.pictureBoxClose);
			this.Controls.Add(this.pictureBoxBg);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "obsatec 차계부";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormMain_Closing);
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
