namespace mideNix
{
    partial class FormAPBankDetail
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리형 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAPBankDetail));
            this.dw_detail = new Sybase.DataWindow.DataWindowControl();
            this.labelDelete = new System.Windows.Forms.Label();
            this.labelUpdate = new System.Windows.Forms.Label();
            this.pictureBoxClose = new System.Windows.Forms.PictureBox();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.textBoxDateTo = new System.Windows.Forms.TextBox();
            this.textBoxDateFrom = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelPrint = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // dw_detail
            // 
            this.dw_detail.DataWindowObject = "dw_ap_bankdetail";
            this.dw_detail.LibraryList = "C:\\Project\\2. Code\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
            this.dw_detail.Location = new System.Drawing.Point(1, 82);
            this.dw_detail.Name = "dw_detail";
            this.dw_detail.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_detail.Size = new System.Drawing.Size(588, 406);
            this.dw_detail.TabIndex = 16;
            this.dw_detail.Text = "dataWindowControl2";
            this.dw_detail.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_detail_ItemFocusChanged);
            this.dw_detail.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_detail_DataWindowKeyDown);
            this.dw_detail.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_detail_MouseDown);
            this.dw_detail.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_detail_RowFocusChanging);
            this.dw_detail.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_detail_KeyDown);
            this.dw_detail.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_detail_ItemChanged);
            // 
            // labelDelete
            // 
            this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
            this.labelDelete.Location = new System.Drawing.Point(420, 47);
            this.labelDelete.Name = "labelDelete";
            this.labelDelete.Size = new System.Drawing.Size(76, 20);
            this.labelDelete.TabIndex = 130;
            this.labelDelete.Text = "삭  제";
            this.labelDelete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
            // 
            // labelUpdate
            // 
            this.labelUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelUpdate.Image = ((System.Drawing.Image)(resources.GetObject("labelUpdate.Image")));
            this.labelUpdate.Location = new System.Drawing.Point(499, 47);
            this.labelUpdate.Name = "labelUpdate";
            this.labelUpdate.Size = new System.Drawing.Size(76, 20);
            this.labelUpdate.TabIndex = 131;
            this.labelUpdate.Text = "저  장";
            this.labelUpdate.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelUpdate.Click += new System.EventHandler(this.labelUpdate_Click);
            // 
            // pictureBoxClose
            // 
            this.pictureBoxClose.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxClose.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxClose.Image")));
            this.pictureBoxClose.Location = new System.Drawing.Point(569, 7);
            this.pictureBoxClose.Name = "pictureBoxClose";
            this.pictureBoxClose.Size = new System.Drawing.Size(13, 13);
            this.pictureBoxClose.TabIndex = 132;
            this.pictureBoxClose.TabStop = false;
            this.pictureBoxClose.Click += new System.EventHandler(this.pictureBoxClose_Click);
            // 
            // textBoxDateTo
            // 
            this.textBoxDateTo.Location = new System.Drawing.Point(179, 49);
            this.textBoxDateTo.Name = "textBoxDateTo";
            this.textBoxDateTo.ReadOnly = true;
            this.textBoxDateTo.Size = new System.Drawing.Size(96, 21);
            this.textBoxDateTo.TabIndex = 135;
            this.textBoxDateTo.Text = "최대일자";
            this.textBoxDateTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxDateTo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxDateTo_MouseDown);
            this.textBoxDateTo.TextChanged += new System.EventHandler(this.textBoxDateTo_TextChanged);
            // 
            // textBoxDateFrom
            // 
            this.textBoxDateFrom.Location = new System.Drawing.Point(69, 49);
            this.textBoxDateFrom.Name = "textBoxDateFrom";
            this.textBoxDateFrom.ReadOnly = true;
            this.textBoxDateFrom.Size = new System.Drawing.Size(91, 21);
            this.textBoxDateFrom.TabIndex = 134;
            this.textBoxDateFrom.Text = "최소일자";
            this.textBoxDateFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxDateFrom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxDateFrom_MouseDown);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(163, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(15, 13);
            this.label1.TabIndex = 136;
            this.label1.Text = "~";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(10, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 12);
            this.label2.TabIndex = 137;
            this.label2.Text = "거래일자";
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelTitle.ForeColor = System.Drawing.Color.White;
            this.labelTitle.Location = new System.Drawing.Point(10, 10);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(506, 23);
            this.labelTitle.TabIndex = 138;
            this.labelTitle.Text = "[우리은행] 의 입출금 거래 현황";
            this.labelTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelTitle_MouseMove);
            this.labelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelTitle_MouseDown);
            // 
            // labelPrint
            // 
            this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
            this.labelPrint.Location = new System.Drawing.Point(333, 47);
            this.labelPrint.Name = "labelPrint";
            this.labelPrint.Size = new System.Drawing.Size(76, 20);
            this.labelPrint.TabIndex = 139;
            this.labelPrint.Text = "프 린 트";
            this.labelPrint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
            // 
            // FormAPBankDetail
            // 
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(590, 530);
            this.Controls.Add(this.labelPrint);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxDateTo);
            this.Controls.Add(this.textBoxDateFrom);
            this.Controls.Add(this.pictureBoxClose);
            this.Controls.Add(this.labelUpdate);
            this.Controls.Add(this.labelDelete);
            this.Controls.Add(this.dw_detail);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormAPBankDetail";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormAPBankDetail";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormAPBankDetail_MouseDown);
            this.Load += new System.EventHandler(this.FormAPBankDetail_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormAPBankDetail_MouseMove);
            this.ResumeLayout(false);

        }

        #endregion

        private Sybase.DataWindow.DataWindowControl dw_detail;
        private System.Windows.Forms.Label labelDelete;
        private System.Windows.Forms.Label labelUpdate;
        private System.Windows.Forms.PictureBox pictureBoxClose;
        private System.Data.OleDb.OleDbConnection oleDbConnection1;
        private System.Data.OleDb.OleDbCommand oleDbCommand1;
        private System.Windows.Forms.TextBox textBoxDateTo;
        private System.Windows.Forms.TextBox textBoxDateFrom;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelTitle;
        public event System.EventHandler saveAndLoad;
        private Sybase.DataWindow.DataWindowControl dw_print;
        private System.Windows.Forms.Label labelPrint;
    }
}
