/*
 * Collects a cash withdrawal from a bank account: the user picks an account from a list read from
 * bankTable, enters a withdrawal amount and a fee, and picks a spending category for the fee. On
 * load the form fills the account list, then restores the last fee category from
 * lanrerelSetupTable and renders its path through getFullTreePath. Confirming checks the inputs,
 * then saveData stores the fee category, looks up the chosen account's id and closes the form. The
 * caller reads the results afterwards through the get methods. All database methods share one
 * connection field and one command field.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using Lanrerel;

namespace mideNix
{
	/// <summary>
	/// FormBankOutput에 대한 요약 설명입니다.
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
		/// <summary>
		/// Database folder, passed on to FormItemTree so that the category picker reads the same
		/// database.
		/// </summary>
		private string is_storageLocation = "";
		private int ii_money = 0;

		/// <summary>
		/// Stays -1 until saveData finds the chosen account, so a cancelled form still returns -1
		/// from getBankID.
		/// </summary>
		private int ii_selectedBank = -1;
		private int ii_checkMoney = 0;

		/// <summary>
		/// Id of the fee category, where 0 means none is set. It is set on load and by the tree
		/// picker, and getFullTreePath resets it to 0 when the stored node no longer exists.
		/// </summary>
		private int ii_treeID;

		/// <summary>
		/// Cursor offset inside the form, recorded on mouse down, which lets MouseMove drag this
		/// borderless form.
		/// </summary>
		private Point ipt_mousePoint;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBoxCashMoney;
		private System.Windows.Forms.TextBox textBoxPayMoney;

		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormBankOutput(string as_dir)
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			string ls_location = as_dir;

			// "C" selects the application folder as the location of lanrerelData.mdb; any other
			// value is used as the folder path as given.
			if(ls_location == "C") { ls_location = Application.StartupPath; }

			is_storageLocation = ls_location;

			// Jet reads lanrerelData.mdb in the chosen folder; nothing opens the connection until
			// the load and save methods run.
			oleDbConnection1.ConnectionString = 
				"Jet OLEDB:Global Partial Bulk Ops=2;"+
				"Jet OLEDB:Registry Path=;"+
				"Jet OLEDB:Database Locking Mode=1;"+
				"Data Source=\"" + ls_location + "\\lanrerelData.mdb\";" +
				"Mode=Share Deny None;"+
				"Jet OLEDB:Engine Type=5;"+
				"Provider=\"Microsoft.Jet.OLEDB.4.0\";"+
				"Jet OLEDB:System database=;"+
				"Jet OLEDB:SFP=False;"+
				"persist security info=False;"+
				"Extended Properties=;"+
				"Jet OLEDB:Compact Without Replica Repair=False;"+
				"Jet OLEDB:Encrypt Database=False;"+
				"Jet OLEDB:Create System Database=False;"+
				"Jet OLEDB:Don't Copy Locale on Compact=False;"+
				"User ID=Admin;"+
				"Jet OLEDB:Global Bulk Transactions=1";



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
			this.label2.Text = "[현금 입출금] 의 [출금] 은 \'은행\' 또는 \'현금 인출기\' 에서 실제로 현금을 찾는 경우 사용합니다. 결제등으로 인한 통장 출금은 지출 " +
				"하위의 분류 항목에서 입력해주십시오.";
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

		#region 변경된 함수



		/// <summary>
		/// The account list loads first; the fee category is read after it.
		/// </summary>
		private void FormBankOutput_Load(object sender, System.EventArgs e)
		{
			loadBankList();
			loadBankOutputMoneyTree();
		}

		/// <summary>
		/// 사용 중인 통장 목록을 읽어옵니다.
		/// </summary>
		private void loadBankList()
		{
			string ls_SQL = "";
			string ls_bankName = "";

			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			ls_SQL = " select ";
			ls_SQL += "		bankName ";
			ls_SQL += " from ";
			ls_SQL += "		bankTable ";
			ls_SQL += " where ";
			ls_SQL += "		bankVisible = 1 ";
			ls_SQL += "		and bankStatus = 'Y' ";
			ls_SQL += " order by ";
			ls_SQL += "		bankOrder asc ";

			// The combo box holds only names, so saveData later maps the selected name back to a
			// bankid.
			oleDbCommand1 = new OleDbCommand(ls_SQL, oleDbConnection1);

			OleDbDataReader myReader = oleDbCommand1.ExecuteReader();

			// Clearing first keeps a repeated load from duplicating entries.
			comboBox1.Items.Clear();

			while(myReader.Read())
			{
				ls_bankName = myReader.GetString(0);
				comboBox1.Items.Add(ls_bankName);
			}
			myReader.Close();

			oleDbConnection1.Close();
		}



		/// <summary>
		/// 분류항목의 전체 트리
		/// </summary>
		/// <param name="ai_treeID"></param>
		/// <returns></returns>
		private string getFullTreePath(long ai_treeID)
		{
			// Walks treeTable upward through treeParent until a parent of 0, prepending each name
			// with a ⇒ separator. Example: node 12 "Fee", parent 5 "Bank", parent 2 "Spending",
			// parent 0 builds "Spending⇒Bank⇒Fee". The top name and its separator are then cut,
			// leaving "Bank⇒Fee". A "-" prefix is added when the top row's treeType is 지출,
			// otherwise "+".
			string ls_SQL;
			string ls_treeName = "";
			string ls_checkStr = ai_treeID.ToString();
			string ls_type = "";
			int	ii_index = -99;
			int li_level;

			bool lb_closedFlag = false;
			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				lb_closedFlag = true;
			}
			if(lb_closedFlag)	{	oleDbConnection1.Open();	}

			// The id passes through a string into an int, so a value outside the int range throws
			// here.
			li_level = Convert.ToInt32(ls_checkStr);

			ls_type = "지출";
			ls_treeName = "";

			while(li_level != 0)	/// 최상위 항목이 나올 때 까지
			{
				ls_SQL = " select ";
				ls_SQL += "		treeParent, treeName, treeType ";
				ls_SQL += "	from ";
				ls_SQL += "		treeTable ";
				ls_SQL += " where ";
				ls_SQL += "		treeID = " + li_level.ToString();

				oleDbCommand1 = new OleDbCommand(ls_SQL, oleDbConnection1);

				OleDbDataReader myReader = oleDbCommand1.ExecuteReader();

				// A missing node ends the walk and replaces any partly built path with the prompt
				// text, which then also clears ii_treeID further down.
				if(!myReader.HasRows)
				{
					li_level = 0;

					myReader.Close();

					ls_treeName = "분류 항목을 선택해주십시오.";

					break;
				}

				while(myReader.Read())
				{
					if(ls_treeName.Trim().Length != 0)
					{
						ls_treeName = myReader.GetString(1) + "⇒" + ls_treeName;
					}
					else
					{
						ls_treeName = myReader.GetString(1);
					}
					// The parent id becomes the next node to read; ls_type ends up holding the
					// topmost row's type.
					li_level = myReader.GetInt32(0);
					ls_type = myReader.GetString(2);
				}

				myReader.Close();
			}

			// The connection is closed even when a caller had it open already, so callers must not
			// expect it open afterwards.
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			ii_index = ls_treeName.IndexOf("⇒", 0);

			// A one-level path has no separator and is returned without a sign or trimming.
			if(ii_index > 0)
			{
				// The separator is one character, so skipping ii_index + 1 characters drops the
				// top-level name together with its separator.
				ls_treeName = ls_treeName.Substring(ii_index + 1, ls_treeName.Length - ii_index - 1);

				if(ls_type == "지출")
				{
					ls_treeName = "-" + ls_treeName;
				}
				else
				{
					ls_treeName = "+" + ls_treeName;
				}
			}

			if(ls_treeName == "분류 항목을 선택해주십시오.")
			{
				ii_treeID = 0;
			}
			return ls_treeName;
		}

		/// <summary>
		/// 마지막 작업 시 선택했던 수수료 분류 항목 읽기
		/// </summary>
		private void loadBankOutputMoneyTree()
		{
			string ls_SQL;
			string ls_checkStr = "";


			ls_SQL = " select ";
			ls_SQL += "		bankOutputMoneyTreeID ";
			ls_SQL += "	from ";
			ls_SQL += "		lanrerelSetupTable ";

			oleDbConnection1.Open();
			oleDbCommand1 = new OleDbCommand(ls_SQL, oleDbConnection1);
			// ExecuteScalar returns the first row's value. A stored 0 leaves textBoxTree showing
			// its designer text.
			ii_treeID = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());

			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			if(ii_treeID != 0)
			{
				ls_checkStr = getFullTreePath(
							Convert.ToInt64(ii_treeID) );
				textBoxTree.Text = ls_checkStr;
			}
		}

		/// <summary>
		/// 선택한 은행명 가져오기
		/// </summary>
		/// <returns></returns>
		public string getBankName()
		{
			// Requires a selected account; SelectedItem is null otherwise.
			return comboBox1.SelectedItem.ToString();
		}

		private void labelOK_Click(object sender, System.EventArgs e)
		{
			// The checks run in this order: account, withdrawal amount, then fee. The amount
			// checks compare against the exact text "0", which KeyUp produces for empty or
			// unparsable input.
			if(comboBox1.SelectedIndex < 0)
			{
				MessageBox.Show("출금 통장을 선택해주십시오.",
								"알림",
								MessageBoxButtons.OK,
								MessageBoxIcon.Exclamation);
				return;
			}

			if(textBoxCashMoney.Text == "0")
			{
				MessageBox.Show("출금 금액이 0 원입니다.\r\n\r\n출금 금액을 입력해주십시오.",
								"알림",
								MessageBoxButtons.OK,
								MessageBoxIcon.Exclamation);
				return;
			}

			// A zero fee may proceed without a category after confirmation; a nonzero fee requires
			// ii_treeID to be set.
			if(textBoxPayMoney.Text == "0")
			{
				if(MessageBox.Show("수수료가 0 원입니다.\r\n\r\n수수료가 없거나 수수료를 입력하지않으시겠습니까 ?"
								, "알림",
								MessageBoxButtons.YesNo,
								MessageBoxIcon.Question) == DialogResult.No)
				{
					return;
				}
			}
			else if(ii_treeID == 0)
			{
				MessageBox.Show("수수료에 대한 분류 항목이 설정되어있지 않습니다.\r\n\r\n수수료의 지출 분류 항목을 설정해주십시오.",
							"알림",
							MessageBoxButtons.OK,
							MessageBoxIcon.Exclamation);
				return;
			}

			if(MessageBox.Show("통장 출금 내역을 저장하시겠습니까 ?\r\n\r\n확인 버튼을 누르시면 설정하신데로 바로 내역이 저장됩니다."
				, "알림",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question) == DialogResult.Yes)
			{
				saveData();
			}
		}

		/// <summary>
		/// Runs only after the user confirms. The form closes only if both statements succeed, and
		/// the caller then reads the results.
		/// </summary>
		private void saveData()
		{
			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}
			string ls_SQL;

			ls_SQL = " update ";
			ls_SQL += "		lanrerelSetupTable ";
			ls_SQL += "	set ";
			// The update has no where clause, so it writes the fee category to every row of
			// lanrerelSetupTable; loadBankOutputMoneyTree reads it back through ExecuteScalar,
			// which takes the first row.
			ls_SQL += "		bankOutputMoneyTreeID = " + ii_treeID.ToString();

			oleDbCommand1 = new OleDbCommand(ls_SQL, oleDbConnection1);

			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			// The ? placeholder is positional in OLE DB, so the parameter's name has no effect;
			// only the order in which parameters are added matters.
			ls_SQL = " select ";
			ls_SQL += "		bankid ";
			ls_SQL += "	from ";
			ls_SQL += "		bankTable ";
			ls_SQL += "	where ";
			ls_SQL += "		bankName = ? ";
			ls_SQL += "		and bankVisible = 1 ";

			oleDbCommand1 = new OleDbCommand(ls_SQL, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@bankName", comboBox1.SelectedItem.ToString());

			ii_selectedBank = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());

			oleDbCommand1.Dispose();

			oleDbConnection1.Close();

			this.Close();
		}

		/// <summary>
		/// 선택된 은행의 고유 ID
		/// </summary>
		/// <returns></returns>
		public int getBankID()
		{
			return ii_selectedBank;
		}

		private void textBoxCashMoney_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{

		}

		private void textBoxPayMoney_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			
		}

		/// <summary>
		/// Opens the category picker. If the user does not apply a choice, the previous category
		/// stays. Otherwise the id is stored, and the path lookup may reset it to 0 when the node
		/// is missing.
		/// </summary>
		private void textBoxTree_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bool lb_type = false;
			string ls_checkStr = "";
		
			FormItemTree myFormItemTree = new FormItemTree(is_storageLocation);
			myFormItemTree.ShowDialog();

			lb_type = myFormItemTree.getApplied();

			if(!lb_type)
			{
				return;
			}

			ii_treeID = Convert.ToInt32(myFormItemTree.getSelectedNode());

			ls_checkStr = getFullTreePath(
						myFormItemTree.getSelectedNode() );
			textBoxTree.Text = ls_checkStr;

			labelOK.Focus();
		}

		private void labelCalcel_Click(object sender, System.EventArgs e)
		{
			// Resetting the amount lets the caller read 0 from getCashMoney after a cancel;
			// ii_selectedBank also stays -1.
			textBoxCashMoney.Text = "0";
			this.Close();
		}

		/// <summary>
		/// 현금 입출력 금액 결과값
		/// </summary>
		/// <returns></returns>
		public int getCashMoney()
		{
			// The thousands separators that KeyUp inserts are stripped before parsing.
			return Convert.ToInt32(textBoxCashMoney.Text.Replace(",", ""));
		}

		/// <summary>
		/// 수수료 금액 결과값
		/// </summary>
		/// <returns></returns>
		public int getPayMoney()
		{
			return Convert.ToInt32(textBoxPayMoney.Text.Replace(",", ""));
		}

		/// <summary>
		/// 선택한 분류 항목의 고유 ID (수수료의 지출 분류 항목)
		/// </summary>
		/// <returns></returns>
		public int getTreeID()
		{
			return ii_treeID;
		}

		private void FormBankOutput_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if( e.Button == MouseButtons.Left )
			{
				int li_left, li_top;
				Point ipt_current = Control.MousePosition;
				// The new location is the screen cursor minus the grab offset. Example: an offset
				// of (30,10) with the cursor at (400,300) puts the form at (370,290), so the
				// grabbed point stays under the cursor.
				li_left = ipt_current.X - ipt_mousePoint.X;
				li_top = Control.MousePosition.Y - ipt_mousePoint.Y;

				this.SetDesktopLocation( li_left, li_top );
			}
		}

		private void FormBankOutput_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// e.X and e.Y are relative to the form, which is exactly the offset MouseMove
			// subtracts.
			ipt_mousePoint = new Point( e.X, e.Y );
		}

		private void textBoxPayMoney_DoubleClick(object sender, System.EventArgs e)
		{
			int ii_cnt;
			string ls_MM;
			double ld_MM;
			FormCalculator myForm = new FormCalculator();
			myForm.ShowDialog();

			if(myForm.getApplyChecked())
			{
				ld_MM = myForm.getCalculatedData();
				// The "n" format adds group separators and two decimals, e.g. 12345 becomes
				// "12,345.00". Dropping the last three characters leaves "12,345", which matches
				// the KeyUp format.
				ls_MM = Convert.ToInt64(ld_MM).ToString("n");
				ii_cnt = ls_MM.Length - 3;
				textBoxPayMoney.Text = ls_MM.Substring(0, ii_cnt);
			}
			labelOK.Focus();
		}

		private void textBoxCashMoney_DoubleClick(object sender, System.EventArgs e)
		{
			int ii_cnt;
			string ls_MM;
			double ld_MM;
			FormCalculator myForm = new FormCalculator();
			myForm.ShowDialog();

			if(myForm.getApplyChecked())
			{
				ld_MM = myForm.getCalculatedData();
				// Same rounding and trimming as the fee handler, applied to the withdrawal amount.
				ls_MM = Convert.ToInt64(ld_MM).ToString("n");
				ii_cnt = ls_MM.Length - 3;
				textBoxCashMoney.Text = ls_MM.Substring(0, ii_cnt);
			}

			labelOK.Focus();
		}

		private void textBoxCashMoney_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{

			// Only digits and backspace (char 8) are accepted. Separators appear only through
			// KeyUp, which rebuilds the text after each key.
			if(!Char.IsDigit(e.KeyChar) && e.KeyChar != Convert.ToChar(8))
			{
				e.Handled = true;
			}
		}

		private void textBoxPayMoney_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{

			if(!Char.IsDigit(e.KeyChar) && e.KeyChar != Convert.ToChar(8))
			{
				e.Handled = true;
			}
		}

		private void label2_Click(object sender, System.EventArgs e)
		{
		
		}

		private void textBoxCashMoney_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				int li_checkMoney = 0;

				try
				{
					// Empty text, or a value too large for an int, falls back to 0.
					li_checkMoney = Convert.ToInt32(textBoxCashMoney.Text.Replace(",", ""));
				}
				catch(Exception execp)
				{
					execp.Message.ToString();
					li_checkMoney = 0;
				}

				int ii_cnt;
				int ii_cnt2;
	
				// The caret position and old length are saved before reformatting. Example: typing
				// "1234" with the caret at 4 reformats to "1,234". The length grows from 4 to 5,
				// so the caret moves to 5 and stays after the 4.
				ii_cnt = textBoxCashMoney.SelectionStart;
				ii_cnt2 = textBoxCashMoney.Text.Length;
				textBoxCashMoney.Text = String.Format("{0:#,##0}", li_checkMoney);
				if(ii_cnt2 < textBoxCashMoney.Text.Length)
				{
					ii_cnt += 1;
				}
				textBoxCashMoney.SelectionStart = ii_cnt;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message.ToString());
			}
		

		
		
		}

		private void textBoxPayMoney_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				int li_checkMoney = 0;

				try
				{
					// Same reformatting as for the withdrawal amount; unparsable or oversized fee
					// text becomes "0".
					li_checkMoney = Convert.ToInt32(textBoxPayMoney.Text.Replace(",", ""));
				}
				catch(Exception execp)
				{
					execp.Message.ToString();
					li_checkMoney = 0;
				}
				int ii_cnt;
				int ii_cnt2;

				ii_cnt = textBoxPayMoney.SelectionStart;
				ii_cnt2 = textBoxPayMoney.Text.Length;
				textBoxPayMoney.Text = String.Format("{0:#,##0}", li_checkMoney);
				if(ii_cnt2 < textBoxPayMoney.Text.Length)
				{
					ii_cnt += 1;
				}
				textBoxPayMoney.SelectionStart = ii_cnt;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message.ToString());
			}		
		
		}	

		#endregion
		


	}
}
