/*
 * Runs a borderless dialog for recording a cash withdrawal from a bank book. The user picks a
 * visible bank, enters the amount withdrawn and an optional fee, and chooses the category the fee
 * is booked under. On load the form fills the bank list and shows the stored fee category as a
 * path built by walking the category tree up to its root. Confirming writes the fee category back
 * to the setup table, looks up the chosen bank's id and closes the form; the caller then reads the
 * results through the get methods. Every query shares one OLE DB connection, which each step opens
 * and closes itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using Lanrerel;

namespace mideNix
{
	/// <summary>
	/// 통장 출금 입력 화면입니다.
	/// </summary>
	public class FormBankOutput : System.Windows.Forms.Form
	{
  private System.Windows.Forms.Label label1;
  private System.Windows.Forms.Label label3;
  private System.Windows.Forms.TextBox textBoxTree;
  private System.Windows.Forms.Label labelOK;
  private System.Windows.Forms.ComboBox comboBox1;
  private System.Windows.Forms.Label labelCalcel;
  private System.Data.OleDb.OleDbConnection oleDbConnection1;
  private System.Data.OleDb.OleDbCommand oleDbCommand1;
  private int ii_money=0;
  private int ii_checkMoney=0;
  /// <summary>
  /// Id of the category the fee is booked under. A value of 0 means none is set, and saving a
  /// nonzero fee is then refused.
  /// </summary>
  private int ii_treeID = 0;
			/// <summary>
			/// Cursor offset inside the form at the last mouse press, used by the drag in
			/// FormBankOutput_MouseMove.
			/// </summary>
			private System.Drawing.Point ipt_mousePoint;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBoxCashMoney;
		private System.Windows.Forms.TextBox textBoxPayMoney;
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Data directory, passed on to the category picker.
		/// </summary>
		string is_storageLocation = "";

		/// <summary>
		/// Id of the bank chosen on save. It stays -1 if the form closes without saveData running.
		/// </summary>
		int ii_selectedBank = -1;

		public FormBankOutput(string as_dir)
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			// The value "C" is replaced by the application's startup folder; any other value is
			// used as a directory path as is.
			if(as_dir == "C") as_dir = Application.StartupPath;

			is_storageLocation = as_dir;

		// The data source is lanrerelData.mdb inside that directory. The connection is only opened
		// later, by each query step.
		oleDbConnection1.ConnectionString= "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + as_dir + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";

		}

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormBankOutput));
			this.textBoxTree = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.labelOK = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.labelCalcel = new System.Windows.Forms.Label();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.textBoxCashMoney = new System.Windows.Forms.TextBox();
			this.textBoxPayMoney = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// textBoxTree
			// 
			this.textBoxTree.Cursor = System.Windows.Forms.Cursors.Hand;
			this.textBoxTree.Location = new System.Drawing.Point(17, 206);
			this.textBoxTree.Name = "textBoxTree";
			this.textBoxTree.Size = new System.Drawing.Size(185, 21);
			this.textBoxTree.TabIndex = 1;
			this.textBoxTree.Text = "수수료를 관리하는 분류 항목";
			this.textBoxTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxTree_MouseDown);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(221, 133);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(17, 14);
			this.label1.TabIndex = 2;
			this.label1.Text = "원";
			// 
			// labelOK
			// 
			this.labelOK.BackColor = System.Drawing.Color.Transparent;
			this.labelOK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelOK.Location = new System.Drawing.Point(210, 163);
			this.labelOK.Name = "labelOK";
			this.labelOK.Size = new System.Drawing.Size(29, 30);
			this.labelOK.TabIndex = 4;
			this.labelOK.Click += new System.EventHandler(this.labelOK_Click);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(191, 166);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(17, 14);
			this.label3.TabIndex = 5;
			this.label3.Text = "원";
			// 
			// comboBox1
			// 
			this.comboBox1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Location = new System.Drawing.Point(129, 104);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(105, 20);
			this.comboBox1.TabIndex = 6;
			// 
			// labelCalcel
			// 
			this.labelCalcel.BackColor = System.Drawing.Color.Transparent;
			this.labelCalcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelCalcel.Location = new System.Drawing.Point(212, 198);
			this.labelCalcel.Name = "labelCalcel";
			this.labelCalcel.Size = new System.Drawing.Size(29, 30);
			this.labelCalcel.TabIndex = 7;
			this.labelCalcel.Click += new System.EventHandler(this.labelCalcel_Click);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.SeaShell;
			this.label2.Location = new System.Drawing.Point(21, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(211, 67);
			this.label2.TabIndex = 8;
			this.label2.Text = "[현금 입출금] 의 [출금] 은 \'은행\' 또는 \'현금 인출기\' 에서 실제로 현금을 찾는 경우 사용합니다. 결제등으" +
				"로 인한 통장 출금은 지출 하위의 분류 항목에서 입력해주십시오.";
			this.label2.Click += new System.EventHandler(this.label2_Click);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.SeaShell;
			this.label4.Location = new System.Drawing.Point(20, 66);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(211, 28);
			this.label4.TabIndex = 9;
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.SeaShell;
			this.label5.Location = new System.Drawing.Point(20, 20);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(215, 75);
			this.label5.TabIndex = 10;
			// 
			// textBoxCashMoney
			// 
			this.textBoxCashMoney.Location = new System.Drawing.Point(129, 127);
			this.textBoxCashMoney.Name = "textBoxCashMoney";
			this.textBoxCashMoney.Size = new System.Drawing.Size(92, 21);
			this.textBoxCashMoney.TabIndex = 13;
			this.textBoxCashMoney.Text = "0";
			this.textBoxCashMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxCashMoney.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxCashMoney_KeyPress);
			this.textBoxCashMoney.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxCashMoney_KeyUp);
			// 
			// textBoxPayMoney
			// 
			this.textBoxPayMoney.Location = new System.Drawing.Point(105, 161);
			this.textBoxPayMoney.Name = "textBoxPayMoney";
			this.textBoxPayMoney.Size = new System.Drawing.Size(86, 21);
			this.textBoxPayMoney.TabIndex = 14;
			this.textBoxPayMoney.Text = "0";
			this.textBoxPayMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxPayMoney.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPayMoney_KeyPress);
			this.textBoxPayMoney.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxPayMoney_KeyUp);
			// 
			// FormBankOutput
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(266, 255);
			this.Controls.Add(this.textBoxPayMoney);
			this.Controls.Add(this.textBoxCashMoney);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.labelCalcel);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.labelOK);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBoxTree);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormBankOutput";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormBankOutput";
			this.TopMost = true;
			this.TransparencyKey = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(128)));
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormBankOutput_MouseDown);
			this.Load += new System.EventHandler(this.FormBankOutput_Load);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormBankOutput_MouseMove);
			this.ResumeLayout(false);

		}
		#endregion

        

		private void FormBankOutput_Load(object sender, System.EventArgs e)
		{
			

            // loadBankList runs first and leaves the connection closed. loadBankOutputMoneyTree
            // needs that, because it calls Open without checking the state.
            loadBankList();

            loadBankOutputMoneyTree();

        }

        private void loadBankList()
        {
            string ls_sql = "";
            string ls_bankName = "";
            
            
            if (oleDbConnection1.State == ConnectionState.Closed)
                oleDbConnection1.Open();


            ls_sql = " select ";
            ls_sql += "		bankName ";
            ls_sql += "	from ";
            ls_sql += "		bankTable ";
            ls_sql += " where ";
            ls_sql += "		bankVisible = 1 ";
            ls_sql += " order by ";
            ls_sql += "		bankOrder asc ";

            // Only visible banks are listed, sorted by bankOrder. The combo holds bare names, so
            // saveData has to look the id up again by name.
            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
            OleDbDataReader cur_bank = oleDbCommand1.ExecuteReader();

            comboBox1.Items.Clear();
            while(cur_bank.Read())
            {
                ls_bankName = cur_bank.GetString(0);
                comboBox1.Items.Add(ls_bankName);
            }
            cur_bank.Close();
            oleDbConnection1.Close();


        }

        /// <summary>
        /// Builds the display path for a category by reading rows from the given node up through
        /// its parents, putting each name in front of the path. It closes the connection at the
        /// end, even if the caller had it open.
        /// </summary>
        private string getFullTreePath(long ai_treeID)
        {
            string ls_sql;
            string ls_full="";
            string ls_nid = ai_treeID.ToString();
            string ls_setType = "";
            int li_minus = -99;
            int li_nid;
            bool lb_normal = false;


            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
                lb_normal = true;
            }

            li_nid = Convert.ToInt32(ls_nid);
            ls_setType = "지출";
            

            ls_full = "";
            // Each pass reads one node and moves on to its parent; a parent id of 0 ends the walk
            // at the root.
            while(li_nid != 0)
            {
                ls_sql = " select ";
                ls_sql += "		treeParent, treeName, treeType ";
                ls_sql += "	from ";
                ls_sql += "		treeTable ";
                ls_sql += " where ";
                ls_sql += "		treeID = " + li_nid.ToString();

                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                OleDbDataReader cur_tree = oleDbCommand1.ExecuteReader();
                // A missing node replaces the path with the prompt text, and that text later
                // resets ii_treeID to 0.
                if (cur_tree.HasRows == false)
                {
                    li_nid = 0;
                    cur_tree.Close();
                    ls_full = "분류 항목을 선택해주십시오.";
                    break;
                }

                while(cur_tree.Read())
                {
                    if (ls_full.Trim().Length != 0)
                        ls_full = cur_tree.GetString(1) + "⇒" + ls_full;
                    else
                        ls_full = cur_tree.GetString(1);
                    li_nid = cur_tree.GetInt32(0);
                    ls_setType = cur_tree.GetString(2);
                }

                cur_tree.Close();
            }
            oleDbCommand1.Dispose();
            oleDbConnection1.Close();

            // Example: for nodes A (root) ⇒ B ⇒ C the loop builds "A⇒B⇒C"; the arrow is found at
            // index 1, and "B⇒C" is kept.
            li_minus = ls_full.IndexOf("⇒",0);
            if(li_minus > 0)
            {
                // Drops the root segment together with its one-character arrow. ls_setType holds
                // the treeType of the last row read, which is the root's, and that picks the "-"
                // or "+" sign. A path with no arrow gets no sign.
                ls_full = ls_full.Substring(li_minus+1,ls_full.Length-li_minus-1);
                if (ls_setType == "지출")
                    ls_full = "-" + ls_full;
                else
                {
                    ls_full = "+" + ls_full;
                }
            }

            if (ls_full == "분류 항목을 선택해주십시오.")
                ii_treeID = 0;

            return ls_full;

        }

        private void loadBankOutputMoneyTree()
        {
            string ls_sql;
            string ls_full = "";
            
            ls_sql = " select ";
            ls_sql += "		bankOutputMoneyTreeID ";
            ls_sql += "	from ";
            ls_sql += "		lanrerelSetupTable ";

            oleDbConnection1.Open();
            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
            // ExecuteScalar returns the first column of the first row of the setup table.
            ii_treeID = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());

            oleDbCommand1.Dispose();

            oleDbConnection1.Close();

            // With id 0 the text box keeps its designer text.
            if(ii_treeID != 0)
            {
                ls_full = this.getFullTreePath(System.Convert.ToInt64(ii_treeID));
                textBoxTree.Text = ls_full;
            }



        }

        public string getBankName()
        {
            // Needs a selected bank. With none selected, SelectedItem is null and the ToString
            // call throws.
            return comboBox1.SelectedItem.ToString();
        }

        /// <summary>
        /// Checks run in order (bank, amount, fee) and stop at the first failure; the data is saved
        /// only after a final Yes.
        /// </summary>
        private void labelOK_Click(object sender, System.EventArgs e)
        {
            if(comboBox1.SelectedIndex < 0)
            {
                MessageBox.Show("출금 통장을 선택해주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                return;
            }
            // Comparing with "0" is enough here, because the KeyUp handler rewrites empty or
            // unparsable text to "0".
            if(textBoxCashMoney.Text == "0")
            {
                MessageBox.Show("출금 금액이 0 원입니다.\r\n\r\n출금 금액을 입력해주십시오.","알림",
                    MessageBoxButtons.OK,MessageBoxIcon.Warning);
                return;
            }
            // A zero fee only asks for confirmation; a nonzero fee also requires a fee category.
            if(textBoxPayMoney.Text == "0")
            {
                if(MessageBox.Show("수수료가 0 원입니다.\r\n\r\n수수료가 없거나 수수료를 입력하지않으시겠습니까 ?","알림",
                    MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No)
                    return;
            }
            else
                if(ii_treeID == 0)
                {
                    MessageBox.Show("수수료에 대한 분류 항목이 설정되어있지 않습니다.\r\n\r\n수수료의 지출 분류 항목을 설정해주십시오.","알림",MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }

            if(MessageBox.Show("통장 출금 내역을 저장하시겠습니까 ?\r\n\r\n확인 버튼을 누르시면 설정하신데로 바로 내역이 저장됩니다.","알림",
                MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
                saveData();
        }

        private void saveData()
        {
            string ls_sql;
            

            if(this.oleDbConnection1.State == ConnectionState.Closed)
                this.oleDbConnection1.Open();

            // The update has no where clause, so every row of lanrerelSetupTable gets the chosen
            // category id; the fee category is saved even before the bank lookup succeeds.
            ls_sql = " update ";
            ls_sql += "		lanrerelSetupTable ";
            ls_sql += "	set ";
            ls_sql += "		bankOutputMoneyTreeID = " + this.ii_treeID.ToString();

            oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
            oleDbCommand1.ExecuteNonQuery();
            oleDbCommand1.Dispose();



            ls_sql = " select ";
            ls_sql += "		bankid ";
            ls_sql += "	from ";
            ls_sql += "		bankTable ";
            ls_sql += "	where ";
            ls_sql += "		bankName = ?";
            ls_sql += "		and bankVisible = 1 ";

            // The name is bound to the positional ? parameter. If no visible bank has that name,
            // ExecuteScalar returns null and the ToString call throws.
            oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
            oleDbCommand1.Parameters.AddWithValue("@bankName", this.comboBox1.SelectedItem.ToString());
            this.ii_selectedBank = System.Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
            oleDbCommand1.Dispose();



            oleDbConnection1.Close();

            // Closing here ends the dialog. The caller then reads getBankID, getCashMoney,
            // getPayMoney and getTreeID.
            this.Close();
        }

        public int getBankID()
        {
            return this.ii_selectedBank;
        }

		private void textBoxCashMoney_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void textBoxPayMoney_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void textBoxTree_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			string	ls_full="";
			
			
			// Opens the category picker as a modal dialog. If it is closed without applying, the
			// current category stays unchanged.
			mideNix.FormItemTree f = new mideNix.FormItemTree(this.is_storageLocation);
			f.ShowDialog();

			if(f.getApplied() == false)
            {
                return;
            }
            

			this.ii_treeID =  System.Convert.ToInt32(f.getSelectedNode());

            // getFullTreePath may reset ii_treeID to 0 if the chosen node is not found in
            // treeTable.
            ls_full = this.getFullTreePath(f.getSelectedNode());
            
			this.textBoxTree.Text = ls_full;

            labelOK.Focus();
		}

		private void labelCalcel_Click(object sender, System.EventArgs e)
		{
			// Resetting the amount makes getCashMoney return 0 after a cancel, and ii_selectedBank
			// stays -1.
			this.textBoxCashMoney.Text = "0";
			this.Close();		
		}

		public int getCashMoney()
		{
			int li_return;
			// Strips the thousand separators added by the KeyUp handler, so "1,234" gives 1234.
			li_return = Convert.ToInt32(this.textBoxCashMoney.Text.Replace(",",""));
			return li_return;
		}
		public int getPayMoney()
		{
			int li_return;
			li_return = Convert.ToInt32(this.textBoxPayMoney.Text.Replace(",",""));
			return li_return;
		}
		public int getTreeID()
		{
			return this.ii_treeID;
		}

		private void FormBankOutput_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int li_sx;
			int li_sy;
			// The form has no border, so it is moved by dragging its body: the new position is the
			// screen cursor position minus the press offset, which keeps the same point under the
			// cursor.
			if(e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				li_sx = Control.MousePosition.X - this.ipt_mousePoint.X;
				li_sy = Control.MousePosition.Y - this.ipt_mousePoint.Y;
				this.SetDesktopLocation(li_sx, li_sy);
			}
		}

		private void FormBankOutput_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.ipt_mousePoint = new Point(e.X, e.Y);
		}

		private void textBoxPayMoney_DoubleClick(object sender, System.EventArgs e)
		{
			Lanrerel.FormCalculator f = new Lanrerel.FormCalculator();
			double dou = 0;
			string ls_result;
			int li_length=0;
			
			
			f.ShowDialog();


			if(f.getApplyChecked())
			{
				// The calculator result may have a fraction (e.g. after a division); only its
				// whole part is kept.
				dou = Convert.ToDouble(f.getCalculatedData());

				// Keeps only the whole part and formats it with "n": 12345.6 becomes "12,345.00"
				// under a culture with two decimal digits.
				ls_result = Math.Truncate(dou).ToString("n");

				// Cuts the last three characters, the decimal separator and two decimals, so
				// "12,345.00" becomes "12,345".
				li_length = ls_result.Length - 3;

				this.textBoxPayMoney.Text = ls_result.Substring(0,li_length);
			}

			labelOK.Focus();

		}

		private void textBoxCashMoney_DoubleClick(object sender, System.EventArgs e)
		{
			Lanrerel.FormCalculator f = new Lanrerel.FormCalculator();
			double dou = 0;
			string ls_result;
			int li_length=0;
			
			f.ShowDialog();


			if(f.getApplyChecked())
			{
				// Same conversion as the fee field: truncate, format with "n", then cut the
				// decimals.
				dou = Convert.ToDouble(f.getCalculatedData());

				ls_result = Math.Truncate(dou).ToString("n");

				li_length = ls_result.Length - 3;

				this.textBoxCashMoney.Text = ls_result.Substring(0,li_length);
			}
			labelOK.Focus();
		}

		private void textBoxCashMoney_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Only digits and backspace (char 8) get through; the commas appear only through the
			// KeyUp reformatting.
			if (!Char.IsDigit(e.KeyChar) && e.KeyChar!=(char)8 )
			{				
				e.Handled=true;
			}
		}

		private void textBoxPayMoney_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!Char.IsDigit(e.KeyChar) && e.KeyChar!=(char)8 )
			{				
				e.Handled=true;
			}		
		}

		private void label2_Click(object sender, System.EventArgs e)
		{
				
		}

		private void textBoxCashMoney_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{

			try
			{
				int li_tot = 0;
				
				try
				{
					// Parsing fails on empty text or on values outside the Int32 range; both give
					// 0.
					li_tot  = System.Convert.ToInt32(this.textBoxCashMoney.Text.Replace(",", ""));
				}
				catch (Exception ex)
				{
					ex.Message.ToString();
					li_tot =0;
				}
				
				
				int li_cur = this.textBoxCashMoney.SelectionStart;
				int li_past = this.textBoxCashMoney.Text.Length;

				this.textBoxCashMoney.Text = string.Format("{0:#,##0}", li_tot);

				// When reformatting adds a comma, the caret moves one place right to stay after
				// the typed digit. For example, "1234" with the caret at 4 becomes "1,234", and
				// the caret goes to 5.
				if (li_past < this.textBoxCashMoney.Text.Length)   li_cur = li_cur + 1;
				
				   
				this.textBoxCashMoney.SelectionStart = li_cur;
				
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void textBoxPayMoney_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{

			
		
			try
			{
            int li_tot = 0;

            try
            {
                // Same parse-and-reformat as the cash field: empty or out-of-range text becomes
                // "0", and the caret moves right when a comma is added.
                li_tot  = System.Convert.ToInt32(this.textBoxPayMoney.Text.Replace(",", ""));
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                li_tot =0;
            }
            

            int li_cur = this.textBoxPayMoney.SelectionStart;
            int li_past = this.textBoxPayMoney.Text.Length;

            this.textBoxPayMoney.Text = string.Format("{0:#,##0}", li_tot);

            if (li_past < this.textBoxPayMoney.Text.Length)   li_cur = li_cur + 1;
            
               
            this.textBoxPayMoney.SelectionStart = li_cur;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
	}
}
