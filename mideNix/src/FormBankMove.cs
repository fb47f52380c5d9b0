/*
 * A borderless, always-on-top dialog collects a transfer between two visible bank accounts: a
 * source account, a target account, an amount, a fee, and the category node where the fee is
 * recorded. On load it fills both combo boxes from bankTable, reads the saved category id from
 * lanrerelSetupTable and shows that node's path. Clicking label3 validates the input, saves the
 * category id, resolves both account names to bank ids, stores the amounts in fields and closes.
 * Clicking label4 resets those fields and closes. The caller reads the outcome through the getter
 * methods once the dialog has closed.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data.OleDb;
using System.Data;

using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace mideNix
{
	public class FormBankMove : Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxMoveTree;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.ComboBox comboBoxOutput;
		private System.Windows.Forms.ComboBox comboBoxInput;
		private TextBox textBoxCheckMoney;
		private TextBox textBoxMoney;
		
		/// <summary>
		/// Result fields read by the getters. The money fields are set by label3_Click only after
		/// every check passes; label4_Click puts all of these back to their starting values.
		/// </summary>
		int ii_money = 0;
		int ii_checkMoney = 0;
		int ii_treeID = 0;
		/// <summary>
		/// -1 means no account has been resolved. It stays -1 unless label3_Click reaches its bank
		/// id lookups.
		/// </summary>
		int ii_selectedOutputBank = -1;
		int ii_selectedInputBank = -1;

		/// <summary>
		/// Folder holding lanrerelData.mdb. It is also passed to FormItemTree so the picker opens
		/// the same data.
		/// </summary>
		string is_storageLocation = "";
		/// <summary>
		/// Cursor offset inside the form at the last mouse press. FormBankMove_MouseMove uses it to
		/// drag the borderless window.
		/// </summary>
		Point ipt_mousePoint;

		private System.ComponentModel.Container components = null;

		public FormBankMove(string as_dir)
		{
			InitializeComponent();

			// The argument "C" selects the application's startup folder. Any other value is used
			// as the folder path itself.
			if(as_dir=="C")
			{
				as_dir = Application.StartupPath;
			}

			is_storageLocation = as_dir;
			
			// Replaces the designer's relative Data Source with an absolute path built from the
			// folder plus "\\lanrerelData.mdb". Every query in this form goes through this
			// connection.
			oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + is_storageLocation + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormBankMove));
			this.comboBoxOutput = new System.Windows.Forms.ComboBox();
			this.comboBoxInput = new System.Windows.Forms.ComboBox();
			this.textBoxCheckMoney = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxMoveTree = new System.Windows.Forms.TextBox();
			this.textBoxMoney = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.SuspendLayout();
			// 
			// comboBoxOutput
			// 
			this.comboBoxOutput.Cursor = System.Windows.Forms.Cursors.Hand;
			this.comboBoxOutput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxOutput.Location = new System.Drawing.Point(89, 18);
			this.comboBoxOutput.Name = "comboBoxOutput";
			this.comboBoxOutput.Size = new System.Drawing.Size(149, 20);
			this.comboBoxOutput.TabIndex = 0;
			// 
			// comboBoxInput
			// 
			this.comboBoxInput.Cursor = System.Windows.Forms.Cursors.Hand;
			this.comboBoxInput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxInput.Location = new System.Drawing.Point(89, 43);
			this.comboBoxInput.Name = "comboBoxInput";
			this.comboBoxInput.Size = new System.Drawing.Size(149, 20);
			this.comboBoxInput.TabIndex = 1;
			// 
			// textBoxCheckMoney
			// 
			this.textBoxCheckMoney.Cursor = System.Windows.Forms.Cursors.Hand;
			this.textBoxCheckMoney.Location = new System.Drawing.Point(111, 110);
			this.textBoxCheckMoney.Name = "textBoxCheckMoney";
			this.textBoxCheckMoney.Size = new System.Drawing.Size(68, 21);
			this.textBoxCheckMoney.TabIndex = 2;
			this.textBoxCheckMoney.Text = "0";
			this.textBoxCheckMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxCheckMoney.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxCheckMoney_KeyDown);
			this.textBoxCheckMoney.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxCheckMoney_MouseDown);
			this.textBoxCheckMoney.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxCheckMoney_KeyPress);
			this.textBoxCheckMoney.DoubleClick += new System.EventHandler(this.textBoxCheckMoney_DoubleClick);
			this.textBoxCheckMoney.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxCheckMoney_KeyUp);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(184, 116);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(14, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "원";
			// 
			// textBoxMoveTree
			// 
			this.textBoxMoveTree.Cursor = System.Windows.Forms.Cursors.Hand;
			this.textBoxMoveTree.Location = new System.Drawing.Point(17, 161);
			this.textBoxMoveTree.Name = "textBoxMoveTree";
			this.textBoxMoveTree.Size = new System.Drawing.Size(183, 21);
			this.textBoxMoveTree.TabIndex = 4;
			this.textBoxMoveTree.Text = "";
			this.textBoxMoveTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxMoveTree_MouseDown);
			this.textBoxMoveTree.TextChanged += new System.EventHandler(this.textBoxMoveTree_TextChanged);
			// 
			// textBoxMoney
			// 
			this.textBoxMoney.Cursor = System.Windows.Forms.Cursors.Hand;
			this.textBoxMoney.Location = new System.Drawing.Point(88, 69);
			this.textBoxMoney.Name = "textBoxMoney";
			this.textBoxMoney.Size = new System.Drawing.Size(132, 21);
			this.textBoxMoney.TabIndex = 5;
			this.textBoxMoney.Text = "0";
			this.textBoxMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxMoney.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMoney_KeyDown);
			this.textBoxMoney.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxMoney_MouseDown);
			this.textBoxMoney.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMoney_KeyPress);
			this.textBoxMoney.DoubleClick += new System.EventHandler(this.textBoxMoney_DoubleClick);
			this.textBoxMoney.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxMoney_KeyUp);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(221, 76);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(14, 16);
			this.label2.TabIndex = 6;
			this.label2.Text = "원";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label3.Location = new System.Drawing.Point(210, 116);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(32, 32);
			this.label3.TabIndex = 7;
			this.label3.Click += new System.EventHandler(this.label3_Click);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label4.Location = new System.Drawing.Point(209, 152);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(32, 32);
			this.label4.TabIndex = 8;
			this.label4.Click += new System.EventHandler(this.label4_Click);
			// 
			// oleDbConnection1
			// 
			this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database L" +
				"ocking Mode=1;Data Source=\"lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine" +
				" Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:" +
				"SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Wi" +
				"thout Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create Sys" +
				"tem Database=False;Jet OLEDB:Don\'t Copy Locale on Compact=False;User ID=Admin;Jet" +
				" OLEDB:Global Bulk Transactions=1";
			// 
			// FormBankMove
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(266, 212);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxMoney);
			this.Controls.Add(this.textBoxMoveTree);
			this.Controls.Add(this.textBoxCheckMoney);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBoxInput);
			this.Controls.Add(this.comboBoxOutput);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormBankMove";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormBankMove";
			this.TopMost = true;
			this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(128)))));
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormBankMove_MouseDown);
			this.Load += new System.EventHandler(this.FormBankMove_Load);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormBankMove_MouseMove);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Each loader opens and closes the shared connection itself, so the two calls never hold
		/// it open at the same time.
		/// </summary>
		private void FormBankMove_Load(object sender, System.EventArgs e)
		{
			loadBankList();

			loadMoveMoneyTree();
		}

		/// <summary>
		/// ExecuteScalar returns the first row's moveMoneyTreeID. Zero means no fee category is
		/// saved, and the text box is then left empty.
		/// </summary>
		private void loadMoveMoneyTree()
		{
			string ls_sqlCommand;
			string ls_data = "";

			ls_sqlCommand = " select ";
			ls_sqlCommand += "		moveMoneyTreeID ";
			ls_sqlCommand += "	from ";
			ls_sqlCommand += "		lanrerelSetupTable ";

			oleDbConnection1.Open();
			oleDbCommand1 = new OleDbCommand(ls_sqlCommand, oleDbConnection1);
			ii_treeID = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			if(ii_treeID != 0)
			{
				ls_data = getFullTreePath((long)ii_treeID);
				textBoxMoveTree.Text = ls_data;
			}
		
		}

		/// <summary>
		/// Both combo boxes get the same names in bankOrder order. label3_Click later maps the
		/// chosen name back to a bank id, so the name is what identifies an account here.
		/// </summary>
		private void loadBankList()
		{
			string ls_sqlCommand = "";
			string ls_bankName = "";

			oleDbConnection1.Open();

			ls_sqlCommand = " select ";
			ls_sqlCommand += "		bankName ";
			ls_sqlCommand += "	from ";
			ls_sqlCommand += "		bankTable ";
			ls_sqlCommand += " where ";
			ls_sqlCommand += "		bankVisible = 1 ";
			ls_sqlCommand += " order by ";
			ls_sqlCommand += "		bankOrder asc ";
			oleDbCommand1 = new OleDbCommand(ls_sqlCommand, oleDbConnection1);
			
			OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();	

			comboBoxInput.Items.Clear();
			comboBoxOutput.Items.Clear();

			while(oleDbDataReader1.Read())
			{
				ls_bankName = oleDbDataReader1.GetString(0);
				comboBoxOutput.Items.Add(ls_bankName);
				comboBoxInput.Items.Add(ls_bankName);
			}
			oleDbDataReader1.Close();
			oleDbConnection1.Close();
		}

		/// <summary>
		/// Acts as cancel. The getters then report -1 ids and zero for the money and tree values.
		/// </summary>
		private void label4_Click(object sender, System.EventArgs e)
		{
			ii_selectedOutputBank = -1;
			ii_selectedInputBank = -1;
			ii_money = 0;
			ii_checkMoney = 0;
			ii_treeID = 0;

			this.Close();
		}

		/// <summary>
		/// Meaningful only after label3_Click has finished successfully; otherwise it returns -1.
		/// </summary>
		public int getSelectedOutputBank()
		{
			return ii_selectedOutputBank;
		}

		public int getSelectedInputBank()
		{
			return ii_selectedInputBank;
		}

		public int getMoney()
		{
			return ii_money;
		}

		public int getCheckMoney()
		{
			return ii_checkMoney;
		}

		public int getTreeID()
		{
			return ii_treeID;
		}

		/// <summary>
		/// Confirm handler. The two parse attempts only test that the texts convert to int after
		/// commas are removed, with nRows used as scratch. Every failed check shows a message and
		/// returns with the form still open, so nothing is written until all checks pass.
		/// </summary>
		private void label3_Click(object sender, System.EventArgs e)
		{
			string ls_sqlCommand;
			int nRows = 0;

			try
			{
				nRows = System.Convert.ToInt32(textBoxMoney.Text.Replace(",",""));
			}	
			catch(Exception err)
			{
				string ss=err.Message;
				MessageBox.Show("이체 금액은 숫자로만 입력해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			try
			{
				nRows = System.Convert.ToInt32(textBoxCheckMoney.Text.Replace(",",""));
			}	
			catch(Exception err)
			{
				string ss=err.Message;
				MessageBox.Show("이체 수수료는 숫자로만 입력해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			if(comboBoxInput.SelectedIndex < 0)
			{
				MessageBox.Show("입금 통장을 선택하지 않았습니다.\r\n\r\n입금 통장을 선택후 확인 버튼을 클릭하십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			if(comboBoxOutput.SelectedIndex < 0)
			{
				MessageBox.Show("출금 통장을 선택하지 않았습니다.\r\n\r\n출금 통장을 선택후 확인 버튼을 클릭하십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			if(textBoxMoney.Text.Trim() == "")
			{
				MessageBox.Show("금액을 입력하지 않았습니다.\r\n\r\n금액을 입력하신후 확인 버튼을 클릭하십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			if(textBoxCheckMoney.Text.Trim() == "")
			{
				MessageBox.Show("이체시 수수료를 입력하지 않았습니다.\r\n\r\n수수료를 입력하신후 확인 버튼을 클릭하십시오.\r\n\r\n수수료가 없다면 0 으로 입력하십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			// A category is required even when the fee is zero.
			if(ii_treeID == 0)
			{
				MessageBox.Show("수수료가 입력될 지출 분류 항목을 설정하지 않았습니다.\r\n\r\n계좌 이체시 생긴 수수료를 저장할 지출 항목을 설정해주십시오.\r\n\r\n수수료가 0 인 경우에도 수수료에 대한 기본 지출 항목은 설정해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}


			// The update has no WHERE clause, so every row of lanrerelSetupTable receives the id.
			// loadMoveMoneyTree reads it back from the first row.
			oleDbConnection1.Open();
			
			ls_sqlCommand = " update ";
			ls_sqlCommand += "		lanrerelSetupTable ";
			ls_sqlCommand += "	set ";
			ls_sqlCommand += "		moveMoneyTreeID = " + ii_treeID.ToString();

			oleDbCommand1 = new OleDbCommand(ls_sqlCommand, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			//출금될 통장의 아이디 구하기
			ls_sqlCommand = " select ";
			ls_sqlCommand += "		bankid ";
			ls_sqlCommand += "	from ";
			ls_sqlCommand += "		bankTable ";
			ls_sqlCommand += "	where ";
			ls_sqlCommand += "		bankName = ? ";
			ls_sqlCommand += "		and bankVisible = 1";

			// The name is passed as an OleDb positional parameter, the ? in the query. Only
			// visible accounts match, as in loadBankList.
			oleDbCommand1 = new OleDbCommand(ls_sqlCommand, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@bankName", comboBoxOutput.SelectedItem.ToString());
			nRows = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
			oleDbCommand1.Dispose();

			ii_selectedOutputBank = nRows;
			
			//입금될 통장의 아이디 구하기
			ls_sqlCommand = " select ";
			ls_sqlCommand += "		bankid ";
			ls_sqlCommand += "	from ";
			ls_sqlCommand += "		bankTable ";
			ls_sqlCommand += "	where ";
			ls_sqlCommand += "		bankName = ? ";
			ls_sqlCommand += "		and bankVisible = 1";

			oleDbCommand1 = new OleDbCommand(ls_sqlCommand, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@bankName", comboBoxInput.SelectedItem.ToString());
			nRows = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
			oleDbCommand1.Dispose();
			
			ii_selectedInputBank = nRows;

			// Parsed again now that validation has passed. For example, "1,500" becomes 1500.
			ii_money = Convert.ToInt32(textBoxMoney.Text.Replace(",",""));
			ii_checkMoney = Convert.ToInt32(textBoxCheckMoney.Text.Replace(",",""));
			
			oleDbConnection1.Close();
			this.Close();
		}

		private void textBoxMoney_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void textBoxMoney_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		private void textBoxCheckMoney_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void textBoxCheckMoney_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		private void textBoxMoveTree_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Valid only while an item is selected, because SelectedItem is null when nothing is
		/// chosen.
		/// </summary>
		public string getOutputBankName()
		{
			return comboBoxOutput.SelectedItem.ToString();
		}

		public string getInputBankName()
		{
			return comboBoxInput.SelectedItem.ToString();
		}

		/// <summary>
		/// Walks up treeTable from the given node through treeParent until the parent id is 0,
		/// prepending each treeName with ⇒. Example: node 7 "Fee", whose parent 3 is "Bank", whose
		/// parent 1 is the root "Root", gives "Root⇒Bank⇒Fee". The root segment is then cut off,
		/// leaving "Bank⇒Fee". A minus or plus sign is prefixed depending on the treeType of the
		/// last row read, which is the topmost node.
		/// </summary>
		private string getFullTreePath(long ai_treeID)
		{
			string ls_data = "";
			string ls_sqlCommand;

			string ls_name = ai_treeID.ToString();
			string ls_type = "";
			int ld_findPosition = -99;
			int ld_getID;

			bool ib_open = false;

			//연결 상태확인하기
			if(oleDbConnection1.State.ToString() == "Closed")
			{
				ib_open = true;
			}

			if(ib_open == true)
			{
				oleDbConnection1.Open();
			}

			ld_getID = Convert.ToInt32(ls_name);
			ls_type = "지출";
			ls_data = "";

			while(ld_getID != 0)
			{
				ls_sqlCommand = " select ";
				ls_sqlCommand += "		treeParent, treeName, treeType ";
				ls_sqlCommand += "	from ";
				ls_sqlCommand += "		treeTable ";
				ls_sqlCommand += " where ";
				ls_sqlCommand += "		treeID = " + ld_getID.ToString();

				oleDbCommand1 = new OleDbCommand(ls_sqlCommand, oleDbConnection1);
				OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();

				// A missing node anywhere on the path discards any partial path and returns the
				// prompt text. That text later resets ii_treeID to 0.
				if(oleDbDataReader1.HasRows == false)
				{
					ld_getID = 0;
					oleDbDataReader1.Close();
					ls_data = "분류 항목을 선택해주십시오.";
					break;
				}
				while(oleDbDataReader1.Read())
				{
					if(ls_data.Trim().Length > 0)
					{
						ls_data = oleDbDataReader1.GetString(1) + "⇒" + ls_data;
					}
					else
					{
						ls_data = oleDbDataReader1.GetString(1);
					}

					ld_getID = oleDbDataReader1.GetInt32(0);
					ls_type = oleDbDataReader1.GetString(2);
				}
				oleDbDataReader1.Close();
			}

			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			ld_findPosition = ls_data.IndexOf("⇒",0);

			// A path with no ⇒, meaning the node is itself a root, is returned unchanged and
			// without a sign.
			if(ld_findPosition > 0)
			{
				// ⇒ is a single char, so pos+1 starts the text just after the first separator.
				ls_data = ls_data.Substring(ld_findPosition+1,ls_data.Length-ld_findPosition-1);

				if(ls_type == "지출")
				{
					ls_data = "-" + ls_data;
				}
				else
				{
					ls_data = "+" + ls_data;
				}
			}
			if(ls_data == "분류 항목을 선택해주십시오.")
			{
				ii_treeID = 0;
			}
			return ls_data;
		}

		private void textBoxMoveTree_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			string ls_data = "";

			// ii_treeID is set before getFullTreePath runs, because that call sets it back to 0
			// when the node cannot be found.
			FormItemTree formItemTree1 = new FormItemTree(is_storageLocation);
			formItemTree1.ShowDialog();

			if(formItemTree1.getApplied())
			{
				ii_treeID = Convert.ToInt32(formItemTree1.getSelectedNode());
				ls_data = getFullTreePath(formItemTree1.getSelectedNode());
				textBoxMoveTree.Text = ls_data;

				label3.Focus();
			}
		}

		private void FormBankMove_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// e.X and e.Y are client coordinates, so this stores where inside the form the press
			// happened.
			ipt_mousePoint = new Point(e.X, e.Y);
		}
	
		private void FormBankMove_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				// Screen cursor minus the stored offset keeps the grabbed point under the cursor.
				// Example: a press at (10,5) with the cursor now at (300,200) moves the form to
				// (290,195).
				int x = Control.MousePosition.X - ipt_mousePoint.X;
				int y = Control.MousePosition.Y - ipt_mousePoint.Y;

				SetDesktopLocation(x, y);
			}
		}

		private void textBoxMoney_DoubleClick(object sender, System.EventArgs e)
		{
			string ls_data;
			int ll_pos;
			double ld_data;

			Lanrerel.FormCalculator oFormCalculator1= new Lanrerel.FormCalculator();
			oFormCalculator1.ShowDialog();

			if(oFormCalculator1.getApplyChecked())
			{
				ld_data = oFormCalculator1.getCalculatedData();
				// Truncate drops the fraction, and "n" adds group separators plus decimal digits
				// from the current culture. Cutting the last 3 chars removes a two-digit decimal
				// part. Example: 1234.7 becomes "1,234.00", then "1,234".
				ls_data = Math.Truncate(ld_data).ToString("n");
				
				ll_pos = ls_data.Length - 3;
				textBoxMoney.Text = ls_data.Substring(0,ll_pos);
			}
			label3.Focus();
		}

		private void textBoxCheckMoney_DoubleClick(object sender, System.EventArgs e)
		{
			string ls_data;
			int ll_pos;
			double ld_data;

			Lanrerel.FormCalculator oFormCalculator1= new Lanrerel.FormCalculator();
			oFormCalculator1.ShowDialog();

			if(oFormCalculator1.getApplyChecked())
			{
				ld_data = oFormCalculator1.getCalculatedData();
				ls_data = Math.Truncate(ld_data).ToString("n");
				
				ll_pos = ls_data.Length - 3;
				textBoxCheckMoney.Text = ls_data.Substring(0,ll_pos);
			}
			// Moves focus off the text box after the calculator closes.
			label3.Focus();
		}

		private void textBoxCheckMoney_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Only digits and backspace are accepted. Commas are never typed; the KeyUp handler
			// inserts them.
			if(!( Char.IsDigit(e.KeyChar) || e.KeyChar == '\b')) 
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Reformats the fee with thousands separators after each key. A text that fails to parse,
		/// such as an empty box after deleting or a value past the int range, is shown as "0".
		/// </summary>
		private void textBoxCheckMoney_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				int ll_prePosition;
				int ll_conPosition;

				decimal ll_data = 0;

				//오류처리부분 
				try
				{
					ll_data = Convert.ToInt32(textBoxCheckMoney.Text.Replace(",",""));
				}
				catch(Exception ee)
				{										
					ee.Message.ToString();
					ll_data = 0;
				}

				ll_prePosition = textBoxCheckMoney.SelectionStart;
				ll_conPosition = textBoxCheckMoney.Text.Length;

				textBoxCheckMoney.Text = String.Format("{0:#,##0}", ll_data);

				// When formatting adds a comma the text grows, so the caret moves one step right.
				// Example: typing 4 into "123" gives "1234" with the caret at 4. It becomes
				// "1,234", and the caret moves to 5, still after the 4.
				if(ll_conPosition < textBoxCheckMoney.Text.Length)
				{
					ll_prePosition += 1;
				}
				textBoxCheckMoney.SelectionStart = ll_prePosition;
			}
			catch(Exception ee)
			{
				MessageBox.Show(ee.Message);
			}
		}

		private void textBoxMoney_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(!( Char.IsDigit(e.KeyChar) || e.KeyChar == '\b')) 
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Same scheme as the fee box: parse with commas removed, use 0 on failure, regroup, then
		/// shift the caret by one if the text grew.
		/// </summary>
		private void textBoxMoney_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				int ll_prePosition;
				int ll_conPosition;

				decimal ll_data = 0;

				//오류처리부분 
				try
				{
					ll_data = Convert.ToInt32(textBoxMoney.Text.Replace(",",""));
				}
				catch(Exception ee)
				{										
					ee.Message.ToString();
					ll_data = 0;
				}

				ll_prePosition = textBoxMoney.SelectionStart;
				ll_conPosition = textBoxMoney.Text.Length;

				textBoxMoney.Text = String.Format("{0:#,##0}", ll_data);

				if(ll_conPosition < textBoxMoney.Text.Length)
				{
					ll_prePosition += 1;
				}
				textBoxMoney.SelectionStart = ll_prePosition;
			}
			catch(Exception ee)
			{
				MessageBox.Show(ee.Message);
			}
		}
	}
}
