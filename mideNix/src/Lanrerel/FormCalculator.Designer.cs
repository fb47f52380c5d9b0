namespace Lanrerel
{
	partial class FormCalculator
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TextBox calculText;
		private System.Windows.Forms.TextBox memoryText;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.TextBox textBoxTmp;
		private System.Windows.Forms.PictureBox pictureBoxDivide;
		private System.Windows.Forms.PictureBox pictureBoxPlus;
		private System.Windows.Forms.PictureBox pictureBoxMultiplex;
		private System.Windows.Forms.PictureBox pictureBoxMS;
		private System.Windows.Forms.PictureBox pictureBoxMR;
		private System.Windows.Forms.PictureBox pictureBoxMinus;
		private System.Windows.Forms.PictureBox pictureBoxMC;
		private System.Windows.Forms.PictureBox pictureBoxMP;
		private System.Windows.Forms.PictureBox pictureBoxTextBg1;
		private System.Windows.Forms.PictureBox pictureBoxTextBg2;
		private System.Windows.Forms.PictureBox pictureBoxEqual;
		private System.Windows.Forms.PictureBox pictureBoxDot;
		private System.Windows.Forms.PictureBox pictureBoxClose;
		private System.Windows.Forms.PictureBox pictureBoxCE;
		private System.Windows.Forms.PictureBox pictureBoxC;
		private System.Windows.Forms.PictureBox pictureBoxClear;
		private System.Windows.Forms.PictureBox pictureBoxApply;
		private System.Windows.Forms.PictureBox pictureBox9;
		private System.Windows.Forms.PictureBox pictureBox8;
		private System.Windows.Forms.PictureBox pictureBox7;
		private System.Windows.Forms.PictureBox pictureBox6;
		private System.Windows.Forms.PictureBox pictureBox5;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox10;
		private System.Windows.Forms.PictureBox pictureBox11;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormCalculator));
			this.calculText = new System.Windows.Forms.TextBox();
			this.memoryText = new System.Windows.Forms.TextBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.textBoxTmp = new System.Windows.Forms.TextBox();
			this.pictureBoxDivide = new System.Windows.Forms.PictureBox();
			this.pictureBoxPlus = new System.Windows.Forms.PictureBox();
			this.pictureBoxMultiplex = new System.Windows.Forms.PictureBox();
			this.pictureBoxMS = new System.Windows.Forms.PictureBox();
			this.pictureBoxMR = new System.Windows.Forms.PictureBox();
			this.pictureBoxMinus = new System.Windows.Forms.PictureBox();
			this.pictureBoxMC = new System.Windows.Forms.PictureBox();
			this.pictureBoxMP = new System.Windows.Forms.PictureBox();
			this.pictureBoxTextBg1 = new System.Windows.Forms.PictureBox();
			this.pictureBoxTextBg2 = new System.Windows.Forms.PictureBox();
			this.pictureBoxEqual = new System.Windows.Forms.PictureBox();
			this.pictureBoxDot = new System.Windows.Forms.PictureBox();
			this.pictureBoxClose = new System.Windows.Forms.PictureBox();
			this.pictureBoxCE = new System.Windows.Forms.PictureBox();
			this.pictureBoxC = new System.Windows.Forms.PictureBox();
			this.pictureBoxClear = new System.Windows.Forms.PictureBox();
			this.pictureBoxApply = new System.Windows.Forms.PictureBox();
			this.pictureBox9 = new System.Windows.Forms.PictureBox();
			this.pictureBox8 = new System.Windows.Forms.PictureBox();
			this.pictureBox7 = new System.Windows.Forms.PictureBox();
			this.pictureBox6 = new System.Windows.Forms.PictureBox();
			this.pictureBox5 = new System.Windows.Forms.PictureBox();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox10 = new System.Windows.Forms.PictureBox();
			this.pictureBox11 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// calculText
			// 
			this.calculText.BackColor = System.Drawing.Color.FromArgb(163, 198, 165);
			this.calculText.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.calculText.Location = new System.Drawing.Point(161, 20);
			this.calculText.Name = "calculText";
			this.calculText.Size = new System.Drawing.Size(101, 14);
			this.calculText.TabIndex = 0;
			this.calculText.Text = "0";
			this.calculText.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip1.SetToolTip(this.calculText, "연산중인 값");
			this.calculText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.calculText_KeyDown);
			this.calculText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.calculText_KeyPress);
			this.calculText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.calculText_KeyUp);
			// 
			// memoryText
			// 
			this.memoryText.BackColor = System.Drawing.Color.FromArgb(163, 198, 165);
			this.memoryText.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.memoryText.Enabled = false;
			this.memoryText.ForeColor = System.Drawing.Color.Gray;
			this.memoryText.Location = new System.Drawing.Point(35, 18);
			this.memoryText.Name = "memoryText";
			this.memoryText.Size = new System.Drawing.Size(88, 14);
			this.memoryText.TabIndex = 70;
			this.memoryText.Text = "0";
			this.memoryText.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip1.SetToolTip(this.memoryText, "메모리에 현재 저장된 값");
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 5000;
			this.toolTip1.InitialDelay = 10;
			this.toolTip1.ReshowDelay = 100;
			// 
			// textBoxTmp
			// 
			this.textBoxTmp.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxTmp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.textBoxTmp.Location = new System.Drawing.Point(147, 52);
			this.textBoxTmp.Name = "textBoxTmp";
			this.textBoxTmp.Size = new System.Drawing.Size(0, 14);
			this.textBoxTmp.TabIndex = 71;
			this.textBoxTmp.Text = "0";
			this.textBoxTmp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxTmp_KeyDown);
			this.textBoxTmp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxTmp_KeyPress);
			this.textBoxTmp.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxTmp_KeyUp);
			// 
			// pictureBoxDivide
			// 
			this.pictureBoxDivide.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxDivide.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxDivide.BackgroundImage")));
			this.pictureBoxDivide.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxDivide.Location = new System.Drawing.Point(169, 63);
			this.pictureBoxDivide.Name = "pictureBoxDivide";
			this.pictureBoxDivide.Size = new System.Drawing.Size(34, 24);
			this.pictureBoxDivide.TabIndex = 73;
			this.pictureBoxDivide.TabStop = false;
			this.pictureBoxDivide.Click += new System.EventHandler(this.buttonDivide_Click);
			// 
			// pictureBoxPlus
			// 
			this.pictureBoxPlus.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxPlus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxPlus.BackgroundImage")));
			this.pictureBoxPlus.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxPlus.Location = new System.Drawing.Point(245, 91);
			this.pictureBoxPlus.Name = "pictureBoxPlus";
			this.pictureBoxPlus.Size = new System.Drawing.Size(39, 50);
			this.pictureBoxPlus.TabIndex = 74;
			this.pictureBoxPlus.TabStop = false;
			this.pictureBoxPlus.Click += new System.EventHandler(this.buttonPlus_Click);
			// 
			// pictureBoxMultiplex
			// 
			this.pictureBoxMultiplex.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxMultiplex.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxMultiplex.BackgroundImage")));
			this.pictureBoxMultiplex.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxMultiplex.Location = new System.Drawing.Point(207, 63);
			this.pictureBoxMultiplex.Name = "pictureBoxMultiplex";
			this.pictureBoxMultiplex.Size = new System.Drawing.Size(34, 24);
			this.pictureBoxMultiplex.TabIndex = 75;
			this.pictureBoxMultiplex.TabStop = false;
			this.pictureBoxMultiplex.Click += new System.EventHandler(this.buttonMultiplex_Click);
			// 
			// pictureBoxMS
			// 
			this.pictureBoxMS.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxMS.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxMS.BackgroundImage")));
			this.pictureBoxMS.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxMS.Location = new System.Drawing.Point(5, 60);
			this.pictureBoxMS.Name = "pictureBoxMS";
			this.pictureBoxMS.Size = new System.Drawing.Size(46, 29);
			this.pictureBoxMS.TabIndex = 76;
			this.pictureBoxMS.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxMS, "계산기에 있는 숫자(오른쪽 위)를 메모리의 숫자(왼쪽 위)에 저장합니다");
			this.pictureBoxMS.Click += new System.EventHandler(this.buttonMS_Click);
			// 
			// pictureBoxMR
			// 
			this.pictureBoxMR.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxMR.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxMR.BackgroundImage")));
			this.pictureBoxMR.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxMR.Location = new System.Drawing.Point(48, 84);
			this.pictureBoxMR.Name = "pictureBoxMR";
			this.pictureBoxMR.Size = new System.Drawing.Size(43, 25);
			this.pictureBoxMR.TabIndex = 77;
			this.pictureBoxMR.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxMR, "메모리에 저장된 숫자(왼쪽 위)를 불러옵니다");
			this.pictureBoxMR.Click += new System.EventHandler(this.buttonMR_Click);
			// 
			// pictureBoxMinus
			// 
			this.pictureBoxMinus.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxMinus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxMinus.BackgroundImage")));
			this.pictureBoxMinus.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxMinus.Location = new System.Drawing.Point(247, 63);
			this.pictureBoxMinus.Name = "pictureBoxMinus";
			this.pictureBoxMinus.Size = new System.Drawing.Size(34, 24);
			this.pictureBoxMinus.TabIndex = 78;
			this.pictureBoxMinus.TabStop = false;
			this.pictureBoxMinus.Click += new System.EventHandler(this.buttonMinus_Click);
			// 
			// pictureBoxMC
			// 
			this.pictureBoxMC.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxMC.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxMC.BackgroundImage")));
			this.pictureBoxMC.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxMC.Location = new System.Drawing.Point(47, 43);
			this.pictureBoxMC.Name = "pictureBoxMC";
			this.pictureBoxMC.Size = new System.Drawing.Size(43, 25);
			this.pictureBoxMC.TabIndex = 79;
			this.pictureBoxMC.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxMC, "메모리의 숫자를 (왼쪽 위) 지웁니다");
			this.pictureBoxMC.Click += new System.EventHandler(this.buttonMC_Click);
			// 
			// pictureBoxMP
			// 
			this.pictureBoxMP.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxMP.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxMP.BackgroundImage")));
			this.pictureBoxMP.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxMP.Location = new System.Drawing.Point(87, 61);
			this.pictureBoxMP.Name = "pictureBoxMP";
			this.pictureBoxMP.Size = new System.Drawing.Size(46, 29);
			this.pictureBoxMP.TabIndex = 80;
			this.pictureBoxMP.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxMP, "메모리에 저장된 숫자를 (왼쪽위) 계산기의 숫자에 (오른쪽 위) 더합니다");
			this.pictureBoxMP.Click += new System.EventHandler(this.buttonMP_Click);
			// 
			// pictureBoxTextBg1
			// 
			this.pictureBoxTextBg1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxTextBg1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxTextBg1.BackgroundImage")));
			this.pictureBoxTextBg1.Location = new System.Drawing.Point(13, 11);
			this.pictureBoxTextBg1.Name = "pictureBoxTextBg1";
			this.pictureBoxTextBg1.Size = new System.Drawing.Size(124, 27);
			this.pictureBoxTextBg1.TabIndex = 81;
			this.pictureBoxTextBg1.TabStop = false;
			// 
			// pictureBoxTextBg2
			// 
			this.pictureBoxTextBg2.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxTextBg2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxTextBg2.BackgroundImage")));
			this.pictureBoxTextBg2.Location = new System.Drawing.Point(149, 11);
			this.pictureBoxTextBg2.Name = "pictureBoxTextBg2";
			this.pictureBoxTextBg2.Size = new System.Drawing.Size(124, 27);
			this.pictureBoxTextBg2.TabIndex = 82;
			this.pictureBoxTextBg2.TabStop = false;
			// 
			// pictureBoxEqual
			// 
			this.pictureBoxEqual.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxEqual.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxEqual.BackgroundImage")));
			this.pictureBoxEqual.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxEqual.Location = new System.Drawing.Point(245, 146);
			this.pictureBoxEqual.Name = "pictureBoxEqual";
			this.pictureBoxEqual.Size = new System.Drawing.Size(39, 50);
			this.pictureBoxEqual.TabIndex = 83;
			this.pictureBoxEqual.TabStop = false;
			this.pictureBoxEqual.Click += new System.EventHandler(this.button_equal_Click);
			// 
			// pictureBoxDot
			// 
			this.pictureBoxDot.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxDot.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxDot.BackgroundImage")));
			this.pictureBoxDot.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxDot.Location = new System.Drawing.Point(207, 171);
			this.pictureBoxDot.Name = "pictureBoxDot";
			this.pictureBoxDot.Size = new System.Drawing.Size(35, 25);
			this.pictureBoxDot.TabIndex = 84;
			this.pictureBoxDot.TabStop = false;
			this.pictureBoxDot.Click += new System.EventHandler(this.button_dot_Click);
			// 
			// pictureBoxClose
			// 
			this.pictureBoxClose.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxClose.BackgroundImage")));
			this.pictureBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxClose.Location = new System.Drawing.Point(69, 156);
			this.pictureBoxClose.Name = "pictureBoxClose";
			this.pictureBoxClose.Size = new System.Drawing.Size(44, 40);
			this.pictureBoxClose.TabIndex = 85;
			this.pictureBoxClose.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxClose, "계산기를 닫습니다");
			this.pictureBoxClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// pictureBoxCE
			// 
			this.pictureBoxCE.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxCE.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxCE.BackgroundImage")));
			this.pictureBoxCE.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxCE.Location = new System.Drawing.Point(53, 123);
			this.pictureBoxCE.Name = "pictureBoxCE";
			this.pictureBoxCE.Size = new System.Drawing.Size(33, 23);
			this.pictureBoxCE.TabIndex = 86;
			this.pictureBoxCE.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxCE, "마지막에 입력한 숫자를 지웁니다.");
			this.pictureBoxCE.Click += new System.EventHandler(this.button_ce_Click);
			// 
			// pictureBoxC
			// 
			this.pictureBoxC.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxC.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxC.BackgroundImage")));
			this.pictureBoxC.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxC.Location = new System.Drawing.Point(16, 123);
			this.pictureBoxC.Name = "pictureBoxC";
			this.pictureBoxC.Size = new System.Drawing.Size(33, 23);
			this.pictureBoxC.TabIndex = 87;
			this.pictureBoxC.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxC, "계산기의 숫자를 지웁니다");
			this.pictureBoxC.Click += new System.EventHandler(this.button_c_Click);
			// 
			// pictureBoxClear
			// 
			this.pictureBoxClear.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxClear.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxClear.BackgroundImage")));
			this.pictureBoxClear.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxClear.Location = new System.Drawing.Point(92, 123);
			this.pictureBoxClear.Name = "pictureBoxClear";
			this.pictureBoxClear.Size = new System.Drawing.Size(33, 23);
			this.pictureBoxClear.TabIndex = 88;
			this.pictureBoxClear.TabStop = false;
			this.pictureBoxClear.Click += new System.EventHandler(this.button_clear_Click);
			// 
			// pictureBoxApply
			// 
			this.pictureBoxApply.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxApply.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxApply.BackgroundImage")));
			this.pictureBoxApply.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxApply.Location = new System.Drawing.Point(25, 152);
			this.pictureBoxApply.Name = "pictureBoxApply";
			this.pictureBoxApply.Size = new System.Drawing.Size(44, 40);
			this.pictureBoxApply.TabIndex = 89;
			this.pictureBoxApply.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxApply, "설정된 숫자를 가계부에 적용합니다");
			this.pictureBoxApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// pictureBox9
			// 
			this.pictureBox9.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox9.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox9.BackgroundImage")));
			this.pictureBox9.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox9.Location = new System.Drawing.Point(207, 91);
			this.pictureBox9.Name = "pictureBox9";
			this.pictureBox9.Size = new System.Drawing.Size(35, 25);
			this.pictureBox9.TabIndex = 90;
			this.pictureBox9.TabStop = false;
			this.pictureBox9.Click += new System.EventHandler(this.button_9_Click);
			// 
			// pictureBox8
			// 
			this.pictureBox8.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox8.BackgroundImage")));
			this.pictureBox8.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox8.Location = new System.Drawing.Point(169, 91);
			this.pictureBox8.Name = "pictureBox8";
			this.pictureBox8.Size = new System.Drawing.Size(35, 25);
			this.pictureBox8.TabIndex = 91;
			this.pictureBox8.TabStop = false;
			this.pictureBox8.Click += new System.EventHandler(this.button_8_Click);
			// 
			// pictureBox7
			// 
			this.pictureBox7.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox7.BackgroundImage")));
			this.pictureBox7.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox7.Location = new System.Drawing.Point(130, 91);
			this.pictureBox7.Name = "pictureBox7";
			this.pictureBox7.Size = new System.Drawing.Size(35, 25);
			this.pictureBox7.TabIndex = 92;
			this.pictureBox7.TabStop = false;
			this.pictureBox7.Click += new System.EventHandler(this.button_7_Click);
			// 
			// pictureBox6
			// 
			this.pictureBox6.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox6.BackgroundImage")));
			this.pictureBox6.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox6.Location = new System.Drawing.Point(207, 117);
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.Size = new System.Drawing.Size(35, 25);
			this.pictureBox6.TabIndex = 93;
			this.pictureBox6.TabStop = false;
			this.pictureBox6.Click += new System.EventHandler(this.button_6_Click);
			// 
			// pictureBox5
			// 
			this.pictureBox5.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox5.BackgroundImage")));
			this.pictureBox5.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox5.Location = new System.Drawing.Point(169, 117);
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.Size = new System.Drawing.Size(35, 25);
			this.pictureBox5.TabIndex = 94;
			this.pictureBox5.TabStop = false;
			this.pictureBox5.Click += new System.EventHandler(this.button_5_Click);
			// 
			// pictureBox4
			// 
			this.pictureBox4.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox4.BackgroundImage")));
			this.pictureBox4.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox4.Location = new System.Drawing.Point(130, 117);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(35, 25);
			this.pictureBox4.TabIndex = 95;
			this.pictureBox4.TabStop = false;
			this.pictureBox4.Click += new System.EventHandler(this.button_4_Click);
			// 
			// pictureBox3
			// 
			this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox3.BackgroundImage")));
			this.pictureBox3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox3.Location = new System.Drawing.Point(207, 145);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(35, 25);
			this.pictureBox3.TabIndex = 96;
			this.pictureBox3.TabStop = false;
			this.pictureBox3.Click += new System.EventHandler(this.button_3_Click);
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox2.BackgroundImage")));
			this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox2.Location = new System.Drawing.Point(169, 145);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(35, 25);
			this.pictureBox2.TabIndex = 97;
			this.pictureBox2.TabStop = false;
			this.pictureBox2.Click += new System.EventHandler(this.button_2_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
			this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox1.Location = new System.Drawing.Point(130, 145);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(35, 25);
			this.pictureBox1.TabIndex = 98;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += new System.EventHandler(this.button_1_Click);
			// 
			// pictureBox10
			// 
			this.pictureBox10.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox10.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox10.BackgroundImage")));
			this.pictureBox10.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox10.Location = new System.Drawing.Point(130, 171);
			this.pictureBox10.Name = "pictureBox10";
			this.pictureBox10.Size = new System.Drawing.Size(35, 25);
			this.pictureBox10.TabIndex = 99;
			this.pictureBox10.TabStop = false;
			this.pictureBox10.Click += new System.EventHandler(this.button_0_Click);
			// 
			// pictureBox11
			// 
			this.pictureBox11.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox11.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox11.BackgroundImage")));
			this.pictureBox11.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox11.Location = new System.Drawing.Point(169, 171);
			this.pictureBox11.Name = "pictureBox11";
			this.pictureBox11.Size = new System.Drawing.Size(35, 25);
			this.pictureBox11.TabIndex = 100;
			this.pictureBox11.TabStop = false;
			this.pictureBox11.Click += new System.EventHandler(this.button_00_Click);
			// 
			// FormCalculator
			// 
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(290, 201);
			this.Controls.Add(this.pictureBox11);
			this.Controls.Add(this.pictureBox10);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.pictureBox3);
			this.Controls.Add(this.pictureBox4);
			this.Controls.Add(this.pictureBox5);
			this.Controls.Add(this.pictureBox6);
			this.Controls.Add(this.pictureBox7);
			this.Controls.Add(this.pictureBox8);
			this.Controls.Add(this.pictureBox9);
			this.Controls.Add(this.pictureBoxApply);
			this.Controls.Add(this.pictureBoxClear);
			this.Controls.Add(this.pictureBoxC);
			this.Controls.Add(this.pictureBoxCE);
			this.Controls.Add(this.pictureBoxClose);
			this.Controls.Add(this.pictureBoxDot);
			this.Controls.Add(this.pictureBoxEqual);
			this.Controls.Add(this.pictureBoxMP);
			this.Controls.Add(this.pictureBoxMC);
			this.Controls.Add(this.pictureBoxMinus);
			this.Controls.Add(this.pictureBoxMR);
			this.Controls.Add(this.pictureBoxMS);
			this.Controls.Add(this.pictureBoxMultiplex);
			this.Controls.Add(this.pictureBoxPlus);
			this.Controls.Add(this.pictureBoxDivide);
			this.Controls.Add(this.textBoxTmp);
			this.Controls.Add(this.memoryText);
			this.Controls.Add(this.calculText);
			this.Controls.Add(this.pictureBoxTextBg1);
			this.Controls.Add(this.pictureBoxTextBg2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormCalculator";
			this.ShowInTaskbar = false;
			this.Text = "FormCalculator";
			this.TopMost = true;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormCalculator_MouseDown);
			this.Load += new System.EventHandler(this.FormCalculator_Load);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormCalculator_MouseMove);
			this.ResumeLayout(false);
		}
	}
}
