namespace mideNix
{
    using Sybase.DataWindow;
    using System;
    using System.ComponentModel;
    using System.Data.OleDb;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class uc_insure : UserControl
    {
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(uc_insure));
            this.pictureBoxBg = new PictureBox();
            this.label15 = new Label();
            this.groupBoxFixedOutput = new GroupBox();
            this.comboBoxBankID = new ComboBox();
            this.comboBoxBank = new ComboBox();
            this.textBoxMoney = new TextBox();
            this.comboBoxPayType = new ComboBox();
            this.comboBoxDateType = new ComboBox();
            this.textBoxDate = new TextBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label6 = new Label();
            this.labelBank = new Label();
            this.label5 = new Label();
            this.textBoxMemo = new TextBox();
            this.label4 = new Label();
            this.labelFixedOutputSave = new Label();
            this.checkBoxFixedOutput = new CheckBox();
            this.dw_detail = new DataWindowControl();
            this.dw_list = new DataWindowControl();
            this.labelLoanDetailAdd = new Label();
            this.labelLoanDelete = new Label();
            this.labelLoanDetailSave = new Label();
            this.labelLoanDetailDelete = new Label();
            this.labelLoanAdd = new Label();
            this.labelLoanSave = new Label();
            this.label1 = new Label();
            this.oleDbConnection1 = new OleDbConnection();
            this.oleDbCommand1 = new OleDbCommand();
            this.oleDbConnection2 = new OleDbConnection();
            this.oleDbCommand2 = new OleDbCommand();
            this.radioButton1 = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.labelPrint = new Label();
            this.dw_print = new DataWindowControl();
            ((ISupportInitialize) this.pictureBoxBg).BeginInit();
            this.groupBoxFixedOutput.SuspendLayout();
            base.SuspendLayout();
            this.pictureBoxBg.Image = (Image) resources.GetObject("pictureBoxBg.Image");
            this.pictureBoxBg.Location = new Point(0, 0);
            this.pictureBoxBg.Name = "pictureBoxBg";
            this.pictureBoxBg.Size = new Size(0x334, 550);
            this.pictureBoxBg.TabIndex = 0;
            this.pictureBoxBg.TabStop = false;
            this.label15.BackColor = Color.White;
            this.label15.ForeColor = Color.White;
            this.label15.Image = (Image) resources.GetObject("label15.Image");
            this.label15.Location = new Point(360, 0x124);
            this.label15.Name = "label15";
            this.label15.Size = new Size(0xa9, 0x16);
            this.label15.TabIndex = 0x45;
            this.label15.Text = "보험 납입 내역";
            this.label15.TextAlign = ContentAlignment.MiddleCenter;
            this.groupBoxFixedOutput.BackColor = Color.White;
            this.groupBoxFixedOutput.Controls.Add(this.comboBoxBankID);
            this.groupBoxFixedOutput.Controls.Add(this.comboBoxBank);
            this.groupBoxFixedOutput.Controls.Add(this.textBoxMoney);
            this.groupBoxFixedOutput.Controls.Add(this.comboBoxPayType);
            this.groupBoxFixedOutput.Controls.Add(this.comboBoxDateType);
            this.groupBoxFixedOutput.Controls.Add(this.textBoxDate);
            this.groupBoxFixedOutput.Controls.Add(this.label2);
            this.groupBoxFixedOutput.Controls.Add(this.label3);
            this.groupBoxFixedOutput.Controls.Add(this.label6);
            this.groupBoxFixedOutput.Controls.Add(this.labelBank);
            this.groupBoxFixedOutput.Controls.Add(this.label5);
            this.groupBoxFixedOutput.Controls.Add(this.textBoxMemo);
            this.groupBoxFixedOutput.Controls.Add(this.label4);
            this.groupBoxFixedOutput.Controls.Add(this.labelFixedOutputSave);
            this.groupBoxFixedOutput.Location = new Point(0x20, 0x178);
            this.groupBoxFixedOutput.Name = "groupBoxFixedOutput";
            this.groupBoxFixedOutput.Size = new Size(280, 0x90);
            this.groupBoxFixedOutput.TabIndex = 0x44;
            this.groupBoxFixedOutput.TabStop = false;
            this.groupBoxFixedOutput.Text = "고정 지출 관리";
            this.groupBoxFixedOutput.Visible = false;
            this.comboBoxBankID.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxBankID.Location = new Point(0xc0, 10);
            this.comboBoxBankID.Name = "comboBoxBankID";
            this.comboBoxBankID.Size = new Size(70, 20);
            this.comboBoxBankID.TabIndex = 0x22;
            this.comboBoxBankID.Visible = false;
            this.comboBoxBank.Cursor = Cursors.Hand;
            this.comboBoxBank.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxBank.Location = new Point(0xa9, 0x48);
            this.comboBoxBank.MaxDropDownItems = 15;
            this.comboBoxBank.Name = "comboBoxBank";
            this.comboBoxBank.Size = new Size(100, 20);
            this.comboBoxBank.TabIndex = 0x1f;
            this.comboBoxBank.SelectedIndexChanged += new EventHandler(this.comboBoxBank_SelectedIndexChanged);
            this.comboBoxBank.Enter += new EventHandler(this.comboBoxBank_Enter);
            this.comboBoxBank.MouseDown += new MouseEventHandler(this.comboBoxBank_MouseDown);
            this.textBoxMoney.Cursor = Cursors.Hand;
            this.textBoxMoney.Location = new Point(40, 0x48);
            this.textBoxMoney.Name = "textBoxMoney";
            this.textBoxMoney.Size = new Size(70, 0x15);
            this.textBoxMoney.TabIndex = 30;
            this.textBoxMoney.Text = "0";
            this.textBoxMoney.TextAlign = HorizontalAlignment.Right;
            this.textBoxMoney.Enter += new EventHandler(this.textBoxMoney_Enter);
            this.comboBoxPayType.Cursor = Cursors.Hand;
            this.comboBoxPayType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxPayType.Items.AddRange(new object[] { "현금", "통장", "카드" });
            this.comboBoxPayType.Location = new Point(210, 0x20);
            this.comboBoxPayType.Name = "comboBoxPayType";
            this.comboBoxPayType.Size = new Size(0x3d, 20);
            this.comboBoxPayType.TabIndex = 0x1d;
            this.comboBoxPayType.SelectedIndexChanged += new EventHandler(this.comboBoxPayType_SelectedIndexChanged);
            this.comboBoxDateType.Cursor = Cursors.Hand;
            this.comboBoxDateType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxDateType.Items.AddRange(new object[] { "매년", "매월", "매주", "분기", "격주" });
            this.comboBoxDateType.Location = new Point(40, 0x20);
            this.comboBoxDateType.Name = "comboBoxDateType";
            this.comboBoxDateType.Size = new Size(0x31, 20);
            this.comboBoxDateType.TabIndex = 0x1b;
            this.comboBoxDateType.SelectedIndexChanged += new EventHandler(this.comboBoxDateType_SelectedIndexChanged);
            this.textBoxDate.Cursor = Cursors.Hand;
            this.textBoxDate.Location = new Point(0x88, 0x20);
            this.textBoxDate.Name = "textBoxDate";
            this.textBoxDate.Size = new Size(0x24, 0x15);
            this.textBoxDate.TabIndex = 0x1c;
            this.textBoxDate.Text = "클릭";
            this.textBoxDate.TextAlign = HorizontalAlignment.Center;
            this.textBoxDate.Enter += new EventHandler(this.textBoxDate_Enter);
            this.label2.BackColor = Color.White;
            this.label2.Location = new Point(8, 0x23);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x24, 15);
            this.label2.TabIndex = 0x13;
            this.label2.Text = "주기";
            this.label3.BackColor = Color.White;
            this.label3.Location = new Point(0x68, 0x23);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x24, 15);
            this.label3.TabIndex = 20;
            this.label3.Text = "일자";
            this.label6.BackColor = Color.White;
            this.label6.Location = new Point(0xb3, 0x24);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x3d, 15);
            this.label6.TabIndex = 0x17;
            this.label6.Text = "유형";
            this.labelBank.BackColor = Color.White;
            this.labelBank.Location = new Point(0x73, 0x4b);
            this.labelBank.Name = "labelBank";
            this.labelBank.Size = new Size(0x3d, 15);
            this.labelBank.TabIndex = 0x18;
            this.labelBank.Text = "출금은행";
            this.label5.BackColor = Color.White;
            this.label5.Location = new Point(8, 0x4b);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x3d, 15);
            this.label5.TabIndex = 0x16;
            this.label5.Text = "금액";
            this.textBoxMemo.Cursor = Cursors.Hand;
            this.textBoxMemo.Location = new Point(0x48, 0x68);
            this.textBoxMemo.Name = "textBoxMemo";
            this.textBoxMemo.Size = new Size(0x7e, 0x15);
            this.textBoxMemo.TabIndex = 0x20;
            this.label4.BackColor = Color.White;
            this.label4.Location = new Point(8, 0x6b);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x3d, 15);
            this.label4.TabIndex = 0x15;
            this.label4.Text = "상세설명";
            this.labelFixedOutputSave.BackColor = Color.White;
            this.labelFixedOutputSave.Cursor = Cursors.Hand;
            this.labelFixedOutputSave.Image = (Image) resources.GetObject("labelFixedOutputSave.Image");
            this.labelFixedOutputSave.Location = new Point(0xd0, 0x68);
            this.labelFixedOutputSave.Name = "labelFixedOutputSave";
            this.labelFixedOutputSave.Size = new Size(0x41, 0x17);
            this.labelFixedOutputSave.TabIndex = 0x20;
            this.labelFixedOutputSave.Text = "저 장";
            this.labelFixedOutputSave.TextAlign = ContentAlignment.MiddleCenter;
            this.labelFixedOutputSave.Click += new EventHandler(this.labelFixedOutputSave_Click);
            this.checkBoxFixedOutput.BackColor = Color.White;
            this.checkBoxFixedOutput.CheckAlign = ContentAlignment.TopLeft;
            this.checkBoxFixedOutput.Cursor = Cursors.Hand;
            this.checkBoxFixedOutput.Location = new Point(0x20, 0x148);
            this.checkBoxFixedOutput.Name = "checkBoxFixedOutput";
            this.checkBoxFixedOutput.Size = new Size(0x120, 0x20);
            this.checkBoxFixedOutput.TabIndex = 0x43;
            this.checkBoxFixedOutput.Text = "위의 목록에서 [보험] 을 선택후 여기를 체크하시면 매월 지정한 날에 자동 지출 관리됩니다.";
            this.checkBoxFixedOutput.TextAlign = ContentAlignment.TopLeft;
            this.checkBoxFixedOutput.UseVisualStyleBackColor = false;
            this.checkBoxFixedOutput.CheckedChanged += new EventHandler(this.checkBoxFixedOutput_CheckedChanged);
            this.dw_detail.DataWindowObject = "dw_insuredetail";
            this.dw_detail.Icon = (Icon) resources.GetObject("dw_detail.Icon");
            this.dw_detail.LibraryList = @"C:\Project\2. Code\Lanrerel\bin\Debug\yuritdw.pbl";
            this.dw_detail.Location = new Point(0x14e, 0x148);
            this.dw_detail.Name = "dw_detail";
            this.dw_detail.ScrollBars = DataWindowScrollBars.Vertical;
            this.dw_detail.Size = new Size(0x1d8, 200);
            this.dw_detail.TabIndex = 0x42;
            this.dw_detail.Text = "dataWindowControl1";
            this.dw_detail.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_detail_ItemChanged);
            this.dw_detail.ItemFocusChanged += new ItemFocusChangedEventHandler(this.dw_detail_ItemFocusChanged);
            this.dw_detail.MouseDown += new MouseEventHandler(this.dw_detail_MouseDown);
            this.dw_detail.RowFocusChanged += new RowFocusChangedEventHandler(this.dw_detail_RowFocusChanged);
            this.dw_detail.RowFocusChanging += new RowFocusChangingEventHandler(this.dw_detail_RowFocusChanging);
            this.dw_detail.MouseMove += new MouseEventHandler(this.dw_detail_MouseMove);
            this.dw_list.DataWindowObject = "dw_insure";
            this.dw_list.Icon = (Icon) resources.GetObject("dw_list.Icon");
            this.dw_list.LibraryList = @"E:\Project\obsatec 가계부\Lanrerel\bin\Debug\yuritdw.pbl";
            this.dw_list.Location = new Point(15, 15);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = DataWindowScrollBars.Both;
            this.dw_list.Size = new Size(0x2cd, 0xcc);
            this.dw_list.TabIndex = 0x41;
            this.dw_list.Text = "dataWindowControl1";
            this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
            this.dw_list.ItemFocusChanged += new ItemFocusChangedEventHandler(this.dw_list_ItemFocusChanged);
            this.dw_list.Click += new EventHandler(this.dw_list_Click);
            this.dw_list.MouseDown += new MouseEventHandler(this.dw_list_MouseDown);
            this.dw_list.RowFocusChanged += new RowFocusChangedEventHandler(this.dw_list_RowFocusChanged);
            this.dw_list.RowFocusChanging += new RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
            this.dw_list.MouseMove += new MouseEventHandler(this.dw_list_MouseMove);
            this.labelLoanDetailAdd.BackColor = Color.White;
            this.labelLoanDetailAdd.Cursor = Cursors.Hand;
            this.labelLoanDetailAdd.Image = (Image) resources.GetObject("labelLoanDetailAdd.Image");
            this.labelLoanDetailAdd.Location = new Point(600, 0x124);
            this.labelLoanDetailAdd.Name = "labelLoanDetailAdd";
            this.labelLoanDetailAdd.Size = new Size(0x41, 0x17);
            this.labelLoanDetailAdd.TabIndex = 0x40;
            this.labelLoanDetailAdd.Text = "등 록";
            this.labelLoanDetailAdd.TextAlign = ContentAlignment.MiddleCenter;
            this.labelLoanDetailAdd.Click += new EventHandler(this.labelLoanDetailAdd_Click);
            this.labelLoanDelete.BackColor = Color.White;
            this.labelLoanDelete.Cursor = Cursors.Hand;
            this.labelLoanDelete.Image = (Image) resources.GetObject("labelLoanDelete.Image");
            this.labelLoanDelete.Location = new Point(0x2ea, 0x2a);
            this.labelLoanDelete.Name = "labelLoanDelete";
            this.labelLoanDelete.Size = new Size(0x41, 0x17);
            this.labelLoanDelete.TabIndex = 0x3f;
            this.labelLoanDelete.Text = "삭 제";
            this.labelLoanDelete.TextAlign = ContentAlignment.MiddleCenter;
            this.labelLoanDelete.Click += new EventHandler(this.labelLoanDelete_Click);
            this.labelLoanDetailSave.BackColor = Color.White;
            this.labelLoanDetailSave.Cursor = Cursors.Hand;
            this.labelLoanDetailSave.Image = (Image) resources.GetObject("labelLoanDetailSave.Image");
            this.labelLoanDetailSave.Location = new Point(740, 0x124);
            this.labelLoanDetailSave.Name = "labelLoanDetailSave";
            this.labelLoanDetailSave.Size = new Size(0x41, 0x17);
            this.labelLoanDetailSave.TabIndex = 0x3e;
            this.labelLoanDetailSave.Text = "저 장";
            this.labelLoanDetailSave.TextAlign = ContentAlignment.MiddleCenter;
            this.labelLoanDetailSave.Click += new EventHandler(this.labelLoanDetailSave_Click);
            this.labelLoanDetailDelete.BackColor = Color.White;
            this.labelLoanDetailDelete.Cursor = Cursors.Hand;
            this.labelLoanDetailDelete.Image = (Image) resources.GetObject("labelLoanDetailDelete.Image");
            this.labelLoanDetailDelete.Location = new Point(0x29e, 0x124);
            this.labelLoanDetailDelete.Name = "labelLoanDetailDelete";
            this.labelLoanDetailDelete.Size = new Size(0x41, 0x17);
            this.labelLoanDetailDelete.TabIndex = 0x3d;
            this.labelLoanDetailDelete.Text = "삭 제";
            this.labelLoanDetailDelete.TextAlign = ContentAlignment.MiddleCenter;
            this.labelLoanDetailDelete.Click += new EventHandler(this.labelLoanDetailDelete_Click);
            this.labelLoanAdd.BackColor = Color.White;
            this.labelLoanAdd.Cursor = Cursors.Hand;
            this.labelLoanAdd.Image = (Image) resources.GetObject("labelLoanAdd.Image");
            this.labelLoanAdd.Location = new Point(0x2ea, 14);
            this.labelLoanAdd.Name = "labelLoanAdd";
            this.labelLoanAdd.Size = new Size(0x41, 0x17);
            this.labelLoanAdd.TabIndex = 0x3c;
            this.labelLoanAdd.Text = "등 록";
            this.labelLoanAdd.TextAlign = ContentAlignment.MiddleCenter;
            this.labelLoanAdd.Click += new EventHandler(this.labelLoanAdd_Click);
            this.labelLoanSave.BackColor = Color.White;
            this.labelLoanSave.Cursor = Cursors.Hand;
            this.labelLoanSave.Image = (Image) resources.GetObject("labelLoanSave.Image");
            this.labelLoanSave.Location = new Point(0x2ea, 0x47);
            this.labelLoanSave.Name = "labelLoanSave";
            this.labelLoanSave.Size = new Size(0x41, 0x17);
            this.labelLoanSave.TabIndex = 0x3b;
            this.labelLoanSave.Text = "저 장";
            this.labelLoanSave.TextAlign = ContentAlignment.MiddleCenter;
            this.labelLoanSave.Click += new EventHandler(this.labelLoanSave_Click);
            this.label1.BackColor = Color.White;
            this.label1.BorderStyle = BorderStyle.Fixed3D;
            this.label1.Location = new Point(15, 0xe0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x2cd, 0x17);
            this.label1.TabIndex = 0x46;
            this.label1.Text = "아래의 보험 납입 내역을 작성시 [총 납입금] 은 자동 계산되며, 고정 지출 등록으로 납입 내역을 자동 작성 가능합니다.";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.radioButton1.BackColor = Color.White;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new Point(0x2eb, 100);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(0x45, 0x13);
            this.radioButton1.TabIndex = 0x47;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "계약중";
            this.radioButton1.UseVisualStyleBackColor = false;
            this.radioButton1.CheckedChanged += new EventHandler(this.radioButton1_CheckedChanged);
            this.radioButton2.BackColor = Color.White;
            this.radioButton2.Location = new Point(0x2eb, 0x79);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(0x4f, 0x13);
            this.radioButton2.TabIndex = 0x48;
            this.radioButton2.Text = "해지/만기";
            this.radioButton2.UseVisualStyleBackColor = false;
            this.labelPrint.BackColor = Color.White;
            this.labelPrint.Cursor = Cursors.Hand;
            this.labelPrint.Image = (Image) resources.GetObject("labelPrint.Image");
            this.labelPrint.Location = new Point(0x2ea, 0xc5);
            this.labelPrint.Name = "labelPrint";
            this.labelPrint.Size = new Size(0x41, 0x17);
            this.labelPrint.TabIndex = 0x49;
            this.labelPrint.Text = "프린트";
            this.labelPrint.TextAlign = ContentAlignment.MiddleCenter;
            this.labelPrint.Click += new EventHandler(this.labelPrint_Click);
            this.dw_print.DataWindowObject = "dw_insure";
            this.dw_print.Icon = (Icon) resources.GetObject("dw_print.Icon");
            this.dw_print.LibraryList = @"E:\Project\obsatec 가계부\Lanrerel\bin\Debug\yuritdw.pbl";
            this.dw_print.Location = new Point(0x297, 0xde);
            this.dw_print.Name = "dw_print";
            this.dw_print.ScrollBars = DataWindowScrollBars.Both;
            this.dw_print.Size = new Size(0x8a, 0x4e);
            this.dw_print.TabIndex = 0x4a;
            this.dw_print.Text = "dataWindowControl1";
            this.dw_print.Visible = false;
            base.Controls.Add(this.labelPrint);
            base.Controls.Add(this.radioButton2);
            base.Controls.Add(this.radioButton1);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.label15);
            base.Controls.Add(this.groupBoxFixedOutput);
            base.Controls.Add(this.checkBoxFixedOutput);
            base.Controls.Add(this.dw_detail);
            base.Controls.Add(this.dw_list);
            base.Controls.Add(this.labelLoanDetailAdd);
            base.Controls.Add(this.labelLoanDelete);
            base.Controls.Add(this.labelLoanDetailSave);
            base.Controls.Add(this.labelLoanDetailDelete);
            base.Controls.Add(this.labelLoanAdd);
            base.Controls.Add(this.labelLoanSave);
            base.Controls.Add(this.pictureBoxBg);
            base.Controls.Add(this.dw_print);
            base.Name = "uc_insure";
            base.Size = new Size(0x334, 550);
            base.Load += new EventHandler(this.uc_insure_Load);
            ((ISupportInitialize) this.pictureBoxBg).EndInit();
            this.groupBoxFixedOutput.ResumeLayout(false);
            this.groupBoxFixedOutput.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Adds a payment row under the selected policy. Refused when the list is empty, no policy
        /// row is current, or the policy row is still unsaved ("I"), so a payment is never attached
        /// to an unsaved policy.
        /// </summary>
        private void labelLoanDetailAdd_Click(object sender, EventArgs e)
        {
            int currentRow = this.dw_list.CurrentRow;
            if (this.dw_list.RowCount == 0)
            {
                MessageBox.Show("보험 납입 내역을 추가하기전에 우선 보험 정보부터 작성해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (this.dw_list.CurrentRow < 1)
            {
                MessageBox.Show("보험 납입 내역을 추가하기전에 보험을 우선 선택해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (this.dw_list.GetItemString(currentRow, "row_status") == "I")
            {
                MessageBox.Show("보험 납입 내역을 추가하기전에 우선 보험 정보부터 저장을 해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                // Marks the payment grid as having unsaved changes.
                this.ib_detailSaveChk = true;
                // InsertRow(0) appends the new row at the end of the grid.
                int row = this.dw_detail.InsertRow(0);
                this.dw_detail.SetItemString(row, "row_status", "I");
                // Clears the highlight on the previously current row so only the new row is
                // selected.
                if (this.dw_detail.CurrentRow > 0)
                {
                    this.dw_detail.SelectRow(this.dw_detail.CurrentRow, false);
                }
                this.dw_detail.SetRow(row);
                this.dw_detail.SelectRow(row, true);
            }
        }

        private void labelLoanDetailSave_Click(object sender, EventArgs e)
        {
            this.saveDetail();
        }
    }
}
