/*
 * Collects a transfer between two bank entries in an Access database: source and destination bank,
 * amount, fee, and the expense category the fee is booked under. On load it fills both combo boxes
 * from bankTable and shows the saved default category from lanrerelSetupTable as a readable path.
 * Clicking label3 validates the input, saves the category as the new default, turns both bank
 * names into ids and closes the form. Clicking label4 resets every result and closes. The caller
 * reads the results through the getter methods after the dialog closes. All queries share one
 * connection field and one command field, which are opened and replaced around each group of
 * statements.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace mideNix
{
	public class FormBankMove : System.Windows.Forms.Form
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
		private System.Windows.Forms.TextBox textBoxCheckMoney;
		private System.Windows.Forms.TextBox textBoxMoney;
		/// <summary>
		/// -1 means no bank was confirmed; label3_Click replaces it with a bankid and label4_Click
		/// restores -1.
		/// </summary>
		private int ii_selectedOutputBank = -1;
		private int ii_selectedInputBank = -1;
		/// <summary>
		/// Whole-unit amounts, filled only by a successful label3_Click after the thousands
		/// separators are stripped.
		/// </summary>
		private int ii_money;
		private int ii_checkMoney;
		/// <summary>
		/// treeTable id of the fee category, where 0 means none is set; label3_Click refuses to
		/// finish while it is 0.
		/// </summary>
		private int ii_treeID;
		/// <summary>
		/// Cursor offset inside the form at the last mouse press, so the borderless window can be
		/// dragged without jumping.
		/// </summary>
		private Point ipt_mousePoint;
		/// <summary>
		/// Database folder, passed on to FormItemTree so the category picker opens the same file.
		/// </summary>
		private string is_storageLocation = "";

		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormBankMove(string as_dir)
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
	
			string	ls_dir="";

			ls_dir	= as_dir;
			// "C" means the database sits beside the executable. Any other value is used as the
			// folder holding lanrerelData.mdb.
			if(ls_dir=="C")
			{
				ls_dir	=System.Windows.Forms.Application.StartupPath;
			}

			is_storageLocation	= ls_dir;
			
			// This must follow InitializeComponent, which sets a connection string with a relative
			// Data Source; here it is replaced with the full path.
			oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_dir + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
		}

		/// <summary>
		/// 사용되고 있는 모든 리소스를 정리합니다.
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
				"thout Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create Syst" +
				"em Database=False;Jet OLEDB:Don\'t Copy Locale on Compact=False;User ID=Admin;Jet " +
				"OLEDB:Global Bulk Transactions=1";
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
			this.TransparencyKey = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(128)));
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormBankMove_MouseDown);
			this.Load += new System.EventHandler(this.FormBankMove_Load);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormBankMove_MouseMove);
			this.ResumeLayout(false);

		}
		#endregion

		private void FormBankMove_Load(object sender, System.EventArgs e)
		{
			// Banks load first, then the saved category; each call opens and closes the connection
			// itself.
			loadBankList();
			loadMoveMoneyTree();
		}
		private void loadMoveMoneyTree()
		{
			string	ls_temp;
			string	ls_fullTreePath="";

			ls_temp = " select ";
			ls_temp +="\t\tmoveMoneyTreeID ";
			ls_temp +="\tfrom ";
			ls_temp +="\t\tlanrerelSetupTable ";

			oleDbConnection1.Open();

			oleDbCommand1 = new OleDbCommand(ls_temp, oleDbConnection1);

			// ExecuteScalar returns only the first column of the first row, so only one setup row
			// is ever read.
			ii_treeID	= Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());

			oleDbCommand1.Dispose();

			oleDbConnection1.Close();

			// A saved 0 leaves the text box empty, so the user must pick a category before
			// confirming.
			if(ii_treeID != 0)
			{
				ls_fullTreePath = getFullTreePath((long)ii_treeID);

				textBoxMoveTree.Text = ls_fullTreePath;

			}

		}

		/// <summary>
		/// Both combo boxes receive the same names in bankOrder order. Only names are stored, so
		/// label3_Click later looks the ids up by name.
		/// </summary>
		private void loadBankList()
		{
			string ls_temp="";
			string ls_bankList="";

			oleDbConnection1.Open();

			ls_temp = " select ";
			ls_temp +="\t\tbankName ";
			ls_temp +="\tfrom ";
			ls_temp +="\t\tbankTable ";
			ls_temp +=" where ";
			ls_temp +="\t\tbankVisible = 1 ";
			ls_temp +="\t\tand bankStatus = 'Y' ";
			ls_temp +=" order by ";
			ls_temp +="\t\tbankOrder asc ";

			oleDbCommand1 = new OleDbCommand(ls_temp, oleDbConnection1);

			OleDbDataReader oleReader = oleDbCommand1.ExecuteReader();

			comboBoxInput.Items.Clear();
			comboBoxOutput.Items.Clear();

			while(oleReader.Read())
			{
				ls_bankList		= oleReader.GetString(0);

				comboBoxOutput.Items.Add(ls_bankList);
				comboBoxInput.Items.Add(ls_bankList);
			}
			oleReader.Close();
			oleDbConnection1.Close();

		}

		/// <summary>
		/// Acts as cancel: the caller sees -1 banks, zero amounts and tree id 0 after the dialog
		/// closes.
		/// </summary>
		private void label4_Click(object sender, System.EventArgs e)
		{
			ii_selectedOutputBank	= -1;
			ii_selectedInputBank	= -1;
			ii_money				= 0;
			ii_checkMoney			= 0;
			ii_treeID				= 0;

			Close();
		}

		/// <summary>
		/// The getters are meant to be read after the dialog closes; before a confirm they return
		/// the field defaults.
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
		/// Acts as confirm. The numeric parses run first, then the selections, empty-text and
		/// category checks, and database work starts only after all of them pass.
		/// </summary>
		private void label3_Click(object sender, System.EventArgs e)
		{
			string ls_temp;
			int ll_selectedOutputBank;

			try
			{
				// This parse only validates the text and its result is discarded. Any value
				// outside the Int32 range is rejected here as well.
				Convert.ToInt32(textBoxMoney.Text.Replace(",",""));
			}
			catch(Exception e_err)
			{
				string err= e_err.Message;

				MessageBox.Show("이체 금액은 숫자로만 입력해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			try
			{
				Convert.ToInt32(textBoxCheckMoney.Text.Replace(",",""));
			}
			catch(Exception e_err)
			{
				string err= e_err.Message;

				MessageBox.Show("이체 수수료는 숫자로만 입력해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}


			if(comboBoxInput.SelectedIndex < 0)
			{
				MessageBox.Show("입금 통장을 선택하지 않았습니다.\r\n\r\n"+
					                "입금 통장을 선택후 확인 버튼을 클릭하십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			if(comboBoxOutput.SelectedIndex < 0)
			{
				MessageBox.Show("출금 통장을 선택하지 않았습니다.\r\n\r\n"+
					                "출금 통장을 선택후 확인 버튼을 클릭하십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			if(textBoxMoney.Text.Trim()=="")
			{
				MessageBox.Show("금액을 입력하지 않았습니다.\r\n\r\n"+
					            "금액을 입력하신후 확인 버튼을 클릭하십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			if(textBoxCheckMoney.Text.Trim()=="")
			{
				MessageBox.Show("이체시 수수료를 입력하지 않았습니다.\r\n\r\n"+
					            "수수료를 입력하신후 확인 버튼을 클릭하십시오.\r\n\r\n"+
					            "수수료가 없다면 0 으로 입력하십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			if(ii_treeID==0)
			{
				MessageBox.Show("수수료가 입력될 지출 분류 항목을 설정하지 않았습니다.\r\n\r\n"+
					"계좌 이체시 생긴 수수료를 저장할 지출 항목을 설정해주십시오.\r\n\r\n"+
					"수수료가 0 인 경우에도 수수료에 대한 기본 지출 항목은 설정해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			// Saves the chosen fee category as the default for next time. The update has no where
			// clause, so every row of lanrerelSetupTable gets this value.
			oleDbConnection1.Open();

			ls_temp = " update ";
			ls_temp +="\t\tlanrerelSetupTable ";
			ls_temp +="\tset ";
			ls_temp +="\t\tmoveMoneyTreeID = "+ii_treeID.ToString();

			oleDbCommand1 = new OleDbCommand(ls_temp, oleDbConnection1);

			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();


			ls_temp = " select ";
			ls_temp +="\t\tbankid ";
			ls_temp +="\tfrom ";
			ls_temp +="\t\tbankTable ";
			ls_temp +="\twhere ";
			ls_temp +="\t\tbankName = ?";
			ls_temp +="\t\tand bankVisible = 1";

			oleDbCommand1 = new OleDbCommand(ls_temp, oleDbConnection1);
			// OleDb binds ? placeholders by position, so the parameter name has no effect.
			oleDbCommand1.Parameters.AddWithValue("@bankName", comboBoxOutput.SelectedItem.ToString());

			// If several visible banks share a name, the id in the first returned row is used.
			ll_selectedOutputBank	= Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());

			oleDbCommand1.Dispose();

			ii_selectedOutputBank	= ll_selectedOutputBank;

			ls_temp = " select ";
			ls_temp +="\t\tbankid ";
			ls_temp +="\tfrom ";
			ls_temp +="\t\tbankTable ";
			ls_temp +="\twhere ";
			ls_temp +="\t\tbankName = ?";
			ls_temp +="\t\tand bankVisible = 1";


			oleDbCommand1 = new OleDbCommand(ls_temp, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@bankName", comboBoxInput.SelectedItem.ToString());

			// ll_selectedOutputBank is reused here to hold the input bank's id.
			ll_selectedOutputBank	= Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());

			oleDbCommand1.Dispose();

			ii_selectedInputBank	= ll_selectedOutputBank;

			// Commas come from the KeyUp formatting and are stripped again here, so "12,345" is
			// stored as 12345.
			ii_money			= Convert.ToInt32(textBoxMoney.Text.Replace(",",""));
			ii_checkMoney		= Convert.ToInt32(textBoxCheckMoney.Text.Replace(",",""));

			oleDbConnection1.Close();

			// Closing ends ShowDialog, and the caller then reads the getters.
			Close();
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
		/// SelectedItem is null when nothing is chosen, so call this only after a bank has been
		/// selected.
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
		/// Walks from the given node up through treeParent until the parent is 0, putting each name
		/// in front with ⇒. It then drops the root segment and prefixes "-" or "+" by the root's
		/// treeType. Example: node 12 "Fee" has parent 5 "Bank", which has parent 1 "Expense" with
		/// parent 0. The path grows as "Fee", then "Bank⇒Fee", then "Expense⇒Bank⇒Fee". It is cut
		/// to "Bank⇒Fee", and a root of type 지출 gives "-Bank⇒Fee".
		/// </summary>
		private String getFullTreePath(long ai_treeID)
		{
			string		ls_temp;
			string		ls_fullTreePath="";
			string		ls_treeID;
			string		ls_treeType="";
			int			li_pos=-99;
			int			ttree;
			bool		lb_openCheck=false;

			ls_treeID	= ai_treeID.ToString();

			// The connection is opened only if it is closed, so the method can be called with the
			// connection already open.
			if((int)oleDbConnection1.State == (int)ConnectionState.Closed)
			{
				lb_openCheck	= true;
			}

			if(lb_openCheck)
			{
				oleDbConnection1.Open();
			}

			ttree	= Convert.ToInt32(ls_treeID);
			ls_treeType		= "지출";

			ls_fullTreePath		= "";
			while(ttree != 0)
			{
				ls_temp = " select ";
				ls_temp +="\t\ttreeParent, treeName, treeType ";
				ls_temp +="\tfrom ";
				ls_temp +="\t\ttreeTable ";
				ls_temp +=" where ";
				ls_temp +="\t\ttreeID = "+ttree.ToString();

				oleDbCommand1 = new OleDbCommand(ls_temp, oleDbConnection1);

				OleDbDataReader oleReader = oleDbCommand1.ExecuteReader();

				// A missing id anywhere in the chain discards the partial path and returns the
				// prompt text instead.
				if(!oleReader.HasRows)
				{
					ttree = 0;
					oleReader.Close();
					ls_fullTreePath = "분류 항목을 선택해주십시오.";
					break;
				}

				while(oleReader.Read())
				{
					if(ls_fullTreePath.Trim().Length != 0)
					{
						ls_fullTreePath = oleReader.GetString(1)+"⇒"+ls_fullTreePath;
					}
					else
					{
						ls_fullTreePath = oleReader.GetString(1);
					}

					// Column 0 is treeParent, and a value of 0 ends the outer loop. The type kept
					// after the walk is the root's type.
					ttree			= oleReader.GetInt32(0);
					ls_treeType		= oleReader.GetString(2);
				}
				oleReader.Close();
			}
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			li_pos = ls_fullTreePath.IndexOf("⇒",0);
			// A root-only path contains no ⇒, so it is returned unchanged and without a sign.
			if(li_pos > 0)
			{
				ls_fullTreePath = ls_fullTreePath.Substring(li_pos+1, ls_fullTreePath.Length - li_pos-1);

				if(ls_treeType=="지출")
				{
					ls_fullTreePath = "-"+ls_fullTreePath;
				}
				else
				{
					ls_fullTreePath = "+"+ls_fullTreePath;
				}
			}

			// The prompt text doubles as a not-found marker, clearing ii_treeID so label3_Click
			// blocks until a valid category is chosen.
			if(ls_fullTreePath=="분류 항목을 선택해주십시오.")
			{
				ii_treeID	= 0;
			}

			return ls_fullTreePath;
		}

		/// <summary>
		/// Opens the category picker on click. The id and text change only when the picker reports
		/// that its selection was applied.
		/// </summary>
		private void textBoxMoveTree_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bool			lb_applyChecked=false;
			string			ls_fullTreePath="";
			FormItemTree	lf_form1	= new FormItemTree(is_storageLocation);

			lf_form1.ShowDialog();

			lb_applyChecked		= lf_form1.getApplied();
			if(lb_applyChecked)
			{
				ii_treeID				= Convert.ToInt32(lf_form1.getSelectedNode());
				ls_fullTreePath	= getFullTreePath((long)lf_form1.getSelectedNode());

				textBoxMoveTree.Text	= ls_fullTreePath;

				// Moves focus off the text box, so the typing cursor does not stay in the
				// read-only-like field.
				label3.Focus();
			}
		}

		private void FormBankMove_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ipt_mousePoint	= new Point(e.X, e.Y);
		}

		/// <summary>
		/// The new location keeps the grabbed point under the cursor. Example: a press at (10,5)
		/// and a cursor at screen (300,200) place the form at (290,195).
		/// </summary>
		private void FormBankMove_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				Point	lpt_pos;
				int		x, y;
				lpt_pos = Control.MousePosition;
				x = lpt_pos.X - ipt_mousePoint.X;
				y = Control.MousePosition.Y	- ipt_mousePoint.Y;

				SetDesktopLocation(x, y);
			}
		}

		/// <summary>
		/// Opens a calculator on double-click, and an applied result replaces the amount.
		/// </summary>
		private void textBoxMoney_DoubleClick(object sender, System.EventArgs e)
		{
			Lanrerel.FormCalculator	yf;
			int						sp;
			string					data;
			double					data2;

			yf = new Lanrerel.FormCalculator();
			yf.ShowDialog();
			
			if(yf.getApplyChecked()==true)
			{
				data2 = yf.getCalculatedData();
				// The "n" format adds two decimals, and trimming the last three characters removes
				// them. For example, 12345 gives "12,345.00", which is cut to "12,345". A
				// fractional calculator result is rounded to the nearest whole number.
				data = Convert.ToInt64(data2).ToString("n");
				sp = data.Length - 3;
				textBoxMoney.Text = data.Substring(0,sp);
			}

			label3.Focus();
		}

		/// <summary>
		/// Works the same way as textBoxMoney_DoubleClick, but fills the fee box.
		/// </summary>
		private void textBoxCheckMoney_DoubleClick(object sender, System.EventArgs e)
		{
			Lanrerel.FormCalculator	yf;
			int				sp;
			string			data;
			double			data2;

			yf = new Lanrerel.FormCalculator();
			yf.ShowDialog();
			
			if(yf.getApplyChecked()==true)
			{
				data2 = yf.getCalculatedData();
				data = Convert.ToInt64(data2).ToString("n");
				sp = data.Length - 3;
				textBoxCheckMoney.Text = data.Substring(0,sp);
			}

			label3.Focus();
		}

		/// <summary>
		/// Only digits and backspace (char 8) reach the box. Typed commas are blocked, so
		/// separators come only from KeyUp reformatting.
		/// </summary>
		private void textBoxCheckMoney_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(!char.IsDigit(e.KeyChar))
			{
				if(e.KeyChar != 8)
				{
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Reformats the fee with thousands separators after every key. Text that does not parse as
		/// an Int32, such as pasted letters or an overflowing number, becomes "0".
		/// </summary>
		private void textBoxCheckMoney_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				int		li_money=0;
				string	ls_money="";
				int		li_pos;
				int		li_posBefore;

				try
				{
					li_money			= Convert.ToInt32(textBoxCheckMoney.Text.Replace(",",""));
				}
				catch(Exception eerr)
				{
					string msg = eerr.Message;
					li_money=0;
				}

				li_pos			= textBoxCheckMoney.SelectionStart;
				li_posBefore	= textBoxCheckMoney.Text.Length;

				// The pattern keeps a single "0" for zero, so the box is never left empty by
				// reformatting.
				ls_money				= String.Format("{0:#,##0}",li_money);
				textBoxCheckMoney.Text	= ls_money;

				// When a separator is added the caret moves one place right. Example: "1234" with
				// the caret at 4 becomes "1,234" with the caret at 5.
				if( li_posBefore<textBoxCheckMoney.Text.Length)
				{
					li_pos ++;
				}

				textBoxCheckMoney.SelectionStart	= li_pos;


			}
			catch(Exception	ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void textBoxMoney_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(!char.IsDigit(e.KeyChar))
			{
				if(e.KeyChar != 8)
				{
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Works the same way as textBoxCheckMoney_KeyUp, but for the transfer amount.
		/// </summary>
		private void textBoxMoney_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				int		li_money=0;
				string	ls_money="";
				int		li_pos;
				int		li_posBefore;

				try
				{
					li_money		= Convert.ToInt32(textBoxMoney.Text.Replace(",",""));
				}
				catch(Exception eerr)
				{
					string msg = eerr.Message;
					li_money=0;
				}

				li_pos			= textBoxMoney.SelectionStart;
				li_posBefore	= textBoxMoney.Text.Length;

				ls_money				= String.Format("{0:#,##0}",li_money);
				textBoxMoney.Text		= ls_money;

				// The caret shifts only when the text grew; a shorter result keeps the old caret
				// index.
				if( li_posBefore<textBoxMoney.Text.Length)
				{
					li_pos ++;
				}

				textBoxMoney.SelectionStart	= li_pos;
			}
			catch(Exception	ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
	}
}
