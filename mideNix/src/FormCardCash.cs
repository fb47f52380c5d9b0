/*
 * Dialog for recording a credit-card cash service. The user picks a card, a service type (index 0
 * or 1), a bank, the cash amount, a fee and the category that books the fee. On load it fills the
 * card and bank lists from an Access database and restores the last fee category saved in the
 * setup table. OK checks the inputs in a fixed order, asks for confirmation, writes the fee
 * category back to the setup table and closes; the caller then reads checkSave and the public
 * getters. Each database method opens the shared connection if it is closed, closes it when done,
 * and reuses the single command field.
 */
namespace mideNix
{
	using System;
	using System.Resources;
	using System.Data;
	using System.IO;
	using System.Data.SqlClient;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Data.OleDb;

	/// <summary>
	/// Borderless, top-most form that is dragged by its body; transparent labels over the
	/// background image act as the OK and Cancel buttons.
	/// </summary>
	public class FormCardCash : Form  
	{	
		private System.Windows.Forms.TextBox textBoxCashMoney;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxPayMoney;
		private System.Windows.Forms.TextBox textBoxTree;
		private System.Windows.Forms.Label labelOK;
		private System.Windows.Forms.Label labelCancel;
		/// <summary>
		/// Set to true only when the user confirms saving in labelOK_Click; read by checkSave.
		/// </summary>
		private bool ib_ok = false;
		private int ii_money = 0; //금액
		private int ii_checkMoney = 0; //결제금액
		/// <summary>
		/// Category id for the fee. It is loaded from the setup table, replaced by the tree picker,
		/// reset to 0 by getFullTreePath when the id has no row, and written back by saveData.
		/// </summary>
		private int ii_treeID = 0; //트리아이디
		/// <summary>
		/// Id of the selected bank, looked up whenever the bank selection changes; 0 when the
		/// lookup fails.
		/// </summary>
		private int ii_bankID = 0; //은행아이디
		/// <summary>
		/// Cursor offset inside the form at the last mouse press, used by the drag in
		/// FormCardCash_MouseMove.
		/// </summary>
		private System.Drawing.Point ipt_mousePoint = new Point(0,0); //폼의 위치를 이동하기 위한 위치값을 저장
		/// <summary>
		/// Data directory, also passed to FormItemTree so that it opens the same database.
		/// </summary>
		private String is_storageLocation = ""; //저장 위치
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.ComboBox comboBoxType;
		private System.Windows.Forms.ComboBox comboBoxBank;
		private System.ComponentModel.Container components = null;

		public FormCardCash(string as_dir)
		{
			InitializeComponent();			
			
			String s_dir = as_dir;
			// The value "C" means the application's startup folder; any other value is used as the
			// directory itself.
			if(s_dir == "C")
			{
				s_dir = Application.StartupPath;
			}
			// The directory also holds lanrerelData.mdb in the Jet connection string set next; the
			// connection is not opened here.
			is_storageLocation = s_dir;	
			
			//db connect
			this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + s_dir + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			
			
		}	
	
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private int ii_selectedBank = -1; //선택된 뱅크
		/// <summary>
		/// Builds the controls, wires the event handlers and sets the borderless, top-most layout.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormCardCash));
			this.textBoxCashMoney = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxPayMoney = new System.Windows.Forms.TextBox();
			this.textBoxTree = new System.Windows.Forms.TextBox();
			this.labelOK = new System.Windows.Forms.Label();
			this.labelCancel = new System.Windows.Forms.Label();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.comboBoxType = new System.Windows.Forms.ComboBox();
			this.comboBoxBank = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// textBoxCashMoney
			// 
			this.textBoxCashMoney.Cursor = System.Windows.Forms.Cursors.Hand;
			this.textBoxCashMoney.Location = new System.Drawing.Point(95, 77);
			this.textBoxCashMoney.Name = "textBoxCashMoney";
			this.textBoxCashMoney.Size = new System.Drawing.Size(125, 21);
			this.textBoxCashMoney.TabIndex = 0;
			this.textBoxCashMoney.Text = "0";
			this.textBoxCashMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxCashMoney.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxCashMoney_MouseDown);
			this.textBoxCashMoney.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxCashMoney_KeyPress);
			this.textBoxCashMoney.TextChanged += new System.EventHandler(this.textBoxCashMoney_TextChanged);
			this.textBoxCashMoney.DoubleClick += new System.EventHandler(this.textBoxCashMoney_DoubleClick);
			this.textBoxCashMoney.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxCashMoney_KeyUp);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(194, 116);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(17, 15);
			this.label1.TabIndex = 1;
			this.label1.Text = "원";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(222, 84);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(17, 15);
			this.label2.TabIndex = 2;
			this.label2.Text = "원";
			// 
			// textBoxPayMoney
			// 
			this.textBoxPayMoney.Cursor = System.Windows.Forms.Cursors.Hand;
			this.textBoxPayMoney.Location = new System.Drawing.Point(135, 110);
			this.textBoxPayMoney.Name = "textBoxPayMoney";
			this.textBoxPayMoney.Size = new System.Drawing.Size(59, 21);
			this.textBoxPayMoney.TabIndex = 3;
			this.textBoxPayMoney.Text = "0";
			this.textBoxPayMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxPayMoney.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxPayMoney_MouseDown);
			this.textBoxPayMoney.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPayMoney_KeyPress);
			this.textBoxPayMoney.DoubleClick += new System.EventHandler(this.textBoxPayMoney_DoubleClick);
			this.textBoxPayMoney.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxPayMoney_KeyUp);
			// 
			// textBoxTree
			// 
			this.textBoxTree.Cursor = System.Windows.Forms.Cursors.Hand;
			this.textBoxTree.Location = new System.Drawing.Point(16, 152);
			this.textBoxTree.Name = "textBoxTree";
			this.textBoxTree.Size = new System.Drawing.Size(179, 21);
			this.textBoxTree.TabIndex = 4;
			this.textBoxTree.Text = "수수료를 관리하는 분류 항목";
			this.textBoxTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxTree_MouseDown);
			// 
			// labelOK
			// 
			this.labelOK.BackColor = System.Drawing.Color.Transparent;
			this.labelOK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelOK.Location = new System.Drawing.Point(210, 109);
			this.labelOK.Name = "labelOK";
			this.labelOK.Size = new System.Drawing.Size(35, 30);
			this.labelOK.TabIndex = 5;
			this.labelOK.Click += new System.EventHandler(this.labelOK_Click);
			// 
			// labelCancel
			// 
			this.labelCancel.BackColor = System.Drawing.Color.Transparent;
			this.labelCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelCancel.Location = new System.Drawing.Point(210, 144);
			this.labelCancel.Name = "labelCancel";
			this.labelCancel.Size = new System.Drawing.Size(35, 30);
			this.labelCancel.TabIndex = 6;
			this.labelCancel.Click += new System.EventHandler(this.labelCancel_Click);
			// 
			// comboBox1
			// 
			this.comboBox1.Location = new System.Drawing.Point(95, 14);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(125, 20);
			this.comboBox1.TabIndex = 7;
			this.comboBox1.Text = "카드 목록";
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// comboBoxType
			// 
			this.comboBoxType.DisplayMember = "0";
			this.comboBoxType.Items.AddRange(new object[] {
															  "현금인출기로 찾음",
															  "통장으로 입금받음"});
			this.comboBoxType.Location = new System.Drawing.Point(95, 35);
			this.comboBoxType.Name = "comboBoxType";
			this.comboBoxType.Size = new System.Drawing.Size(125, 20);
			this.comboBoxType.TabIndex = 8;
			this.comboBoxType.Text = "현금 서비스 유형";
			this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
			// 
			// comboBoxBank
			// 
			this.comboBoxBank.Location = new System.Drawing.Point(95, 56);
			this.comboBoxBank.Name = "comboBoxBank";
			this.comboBoxBank.Size = new System.Drawing.Size(125, 20);
			this.comboBoxBank.TabIndex = 9;
			this.comboBoxBank.Text = "통장 목록";
			this.comboBoxBank.SelectedIndexChanged += new System.EventHandler(this.comboBoxBank_SelectedIndexChanged);
			// 
			// FormCardCash
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(266, 200);
			this.Controls.Add(this.comboBoxBank);
			this.Controls.Add(this.comboBoxType);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.labelCancel);
			this.Controls.Add(this.labelOK);
			this.Controls.Add(this.textBoxTree);
			this.Controls.Add(this.textBoxPayMoney);
			this.Controls.Add(this.textBoxCashMoney);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormCardCash";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormCardCash";
			this.TopMost = true;
			this.TransparencyKey = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(128)));
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormCardCash_MouseDown);
			this.Load += new System.EventHandler(this.FormCardCash_Load);
			this.Activated += new System.EventHandler(this.FormCardCash_Activated);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormCardCash_MouseMove);
			this.ResumeLayout(false);

		}


		private void FormCardCash_Load(object sender, System.EventArgs e)
		{
			// Fills both lists before restoring the fee category; help memo 14 is shown only when
			// its getRead returns true.
			loadCardList();
			loadBankList();
			loadPayBankTree();
			
			FormShowHelpMemo formTemp = new FormShowHelpMemo(14);
			if(formTemp.getRead())
			{
				formTemp.ShowDialog();
			}
			
		}
		
		//신용 카드 리스트
		private void loadCardList()
		{
			String s_cmd = "";
			String s_return = "";
			
			// Opened only if closed and closed again at the end, so the loaders can run one after
			// another.
			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}
		
			s_cmd = " select ";
			s_cmd += "		cardMemo ";
			s_cmd += "	from ";
			s_cmd += "		cardTable ";
			s_cmd += "	where ";
			// Only visible cards with status 'Y' are listed, in cardOrder; getCardID later maps
			// the chosen cardMemo text back to an id.
			s_cmd += "		cardVisible = 1 ";
			s_cmd += "		and cardStatus = 'Y' ";
			s_cmd += " order by ";
			s_cmd += "		cardOrder asc";
			
			
			oleDbCommand1 = new OleDbCommand(s_cmd, oleDbConnection1 );
			OleDbDataReader myReader = oleDbCommand1.ExecuteReader();
			
			// Cleared first so that a repeated load does not duplicate entries.
			comboBox1.Items.Clear();
			while(myReader.Read())
			{
				s_return = myReader.GetString(0);
				comboBox1.Items.Add(s_return);
			}
			
			myReader.Close();						
			oleDbConnection1.Close();
			
		}
		
		//은행(통장) 리스트
		private void loadBankList()
		{
			String s_cmd = "";
			String s_return = "";
			
			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}
		
			s_cmd = " select ";
			s_cmd += "		bankName ";
			s_cmd += "	from ";
			s_cmd += "		bankTable ";
			s_cmd += "	where ";
			// Only bank names are loaded; the id is looked up by name in
			// comboBoxBank_SelectedIndexChanged.
			s_cmd += "		bankVisible = 1 ";
			s_cmd += " order by ";
			s_cmd += "		bankOrder asc";
			
			
			oleDbCommand1 = new OleDbCommand(s_cmd, oleDbConnection1 );
			OleDbDataReader myReader = oleDbCommand1.ExecuteReader();
			
			comboBoxBank.Items.Clear();
			while(myReader.Read())
			{
				s_return = myReader.GetString(0);
				comboBoxBank.Items.Add(s_return);
			}
			
			myReader.Close();						
			oleDbConnection1.Close();
			
		}
		//select 해놓은 카드수수료 결제대금의 treeid을 가져옴
		
		private void loadPayBankTree()
		{
			String s_cmd;
			String s_treename = "";
		
			s_cmd = " select ";
			s_cmd += "		cardCashMoneyTreeID ";
			s_cmd += "	from ";
			s_cmd += "		lanrerelSetupTable ";
			
			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}
			
			oleDbCommand1 = new OleDbCommand(s_cmd, oleDbConnection1 );
			// Reads the value from the first row of the setup table; 0 leaves the placeholder text
			// in textBoxTree.
			ii_treeID = System.Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());			
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			
			if(ii_treeID != 0)
			{
				// getFullTreePath may reset ii_treeID to 0 if the stored id has no row in
				// treeTable.
				s_treename = getFullTreePath(System.Convert.ToInt64(ii_treeID));
				textBoxTree.Text = s_treename ;
			}
		}
		

		private void FormCardCash_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// e is relative to the form, so this is the grab offset.
			ipt_mousePoint = new Point(e.X, e.Y);
		}

		private void FormCardCash_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left) 
			{
				// Screen cursor minus grab offset keeps the grabbed point under the cursor: a grab
				// at (30,10) with the cursor at (500,300) puts the form at (470,290).
				int i_x = MousePosition.X - ipt_mousePoint.X;
				int i_y = MousePosition.Y - ipt_mousePoint.Y;

				this.SetDesktopLocation(i_x, i_y);
			}
		}
		
		//전체경로가져옴
		private String getFullTreePath(Int64 ai_treeID)
		{
			String s_cmd;
			String s_name = "";
			String s_add = ai_treeID.ToString();
			String s_type = "";
			int i_type = -99;
			
			int ii_treeid;			
			
			Boolean ib_open = false;
			// Opens only when closed; the connection is closed after the loop on every path.
			if(oleDbConnection1.State == ConnectionState.Closed)					
			{						
				ib_open = true;					
			}					
			if(ib_open)					
			{
				oleDbConnection1.Open();
			}
			
			ii_treeid = System.Convert.ToInt32(s_add);
			s_type="지출";
			s_name = "";
			
			// Walks up through treeParent until the parent is 0, prepending each name with ⇒, so
			// s_type ends as the topmost node's treeType. Example: Fee(5, parent 3) → Card(3,
			// parent 1) → Expense(1, parent 0) builds Expense⇒Card⇒Fee.
			while(ii_treeid != 0)
			{
				s_cmd = " select ";
				s_cmd += "		treeParent, treeName, treeType ";
				s_cmd += "	from ";
				s_cmd += "		treeTable ";
				s_cmd += " where ";
				s_cmd +=	"		treeID = " + ii_treeid ;
				
				oleDbCommand1 = new OleDbCommand(s_cmd, oleDbConnection1 );
				OleDbDataReader myReader = oleDbCommand1.ExecuteReader();
				
				// A missing id anywhere in the chain replaces the whole path with the prompt text
				// and stops the walk.
				if(!myReader.HasRows)
				{
					ii_treeid = 0;
					myReader.Close();
					s_name = "분류 항목을 선택해주십시오.";
					break;
				}
				
				while(myReader.Read())
				{
					if(s_name.Trim().Length != 0)
					{
						s_name = myReader.GetString(1) + "⇒" + s_name;
					}
					else
					{
						s_name = myReader.GetString(1);
					}
					
					ii_treeid = myReader.GetInt32(0);
					s_type = myReader.GetString(2);
				}
				
				myReader.Close();						
			}
			oleDbCommand1.Dispose();			
			oleDbConnection1.Close();
			
			i_type = s_name.IndexOf("⇒",0);
			
			// With at least two levels the topmost name is dropped and a sign is added:
			// Expense⇒Card⇒Fee becomes Card⇒Fee, prefixed "-" when the top type equals the literal
			// set above and "+" otherwise. A single-level name is returned unchanged, without a
			// sign.
			if(i_type > 0)
			{
				s_name = s_name.Substring(i_type + 1, s_name.Length - i_type - 1);
				if(s_type== "지출")
				{
					s_name = "-" + s_name;
				}
				else
				{
					s_name = "+" + s_name;
				}
				
			}
			
			// A prompt result clears the field, so labelOK_Click treats the fee category as unset.
			if(s_name == "분류 항목을 선택해주십시오.")
			{
				ii_treeID = 0;
			}
			return s_name;
		}
		

		private void labelCancel_Click(object sender, System.EventArgs e)
		{
			// Zeroes the amount before closing; ib_ok stays false, so checkSave reports no save.
			textBoxCashMoney.Text = "0";
			this.Close();
		}

		private void textBoxCashMoney_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		//아이디 가져옴
		public int getCardID()
		{
			// Precondition: a card must be selected, since SelectedItem is converted with
			// ToString; labelOK_Click ensures this before ib_ok becomes true. If several cards
			// share the memo, the id from the first returned row is used.
			String s_cmd = "";
			
			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}
			
			s_cmd = " select ";
			s_cmd += "		cardid ";
			s_cmd += " from ";
			s_cmd += "		cardTable ";
			s_cmd += " where ";
			s_cmd += "		cardMemo = ?" ;
			
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(s_cmd, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@cardMemo", comboBox1.SelectedItem.ToString());
			
			int i_return;
			i_return = System.Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
			
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			
			return i_return;
			
			
		}
		
		private void textBoxPayMoney_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void textBoxTree_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			
			String s_tree = "";
			
			// The picker opens modally on the same data directory; nothing changes unless it
			// reports applied.
			FormItemTree formTemp = new FormItemTree(is_storageLocation);
			formTemp.ShowDialog();
			
			if(!formTemp.getApplied())
			{
				return;
			}
			
			// The id is stored before the path is built, and getFullTreePath can still reset it to
			// 0 if the node has no row.
			ii_treeID = System.Convert.ToInt32(formTemp.getSelectedNode());
			
			s_tree = getFullTreePath(formTemp.getSelectedNode());
			textBoxTree.Text = s_tree;
			
			labelOK.Focus();
		}
		

		private void labelOK_Click(object sender, System.EventArgs e)
		{
			// Checks run in this order and stop at the first failure: service type, card, non-zero
			// cash amount, the fee rule, then the bank for type 1.
			if(comboBoxType.SelectedIndex <0)
			{
				System.Windows.Forms.MessageBox.Show("현금 서비스 유형이 선택되지 않았습니다.\r\n\r\n서비스 유형 목록에서 선택해주십시오." ,"알림" , MessageBoxButtons.OK ,MessageBoxIcon.Warning);
				return;
			}
			if(comboBox1.SelectedIndex <0)
			{
				System.Windows.Forms.MessageBox.Show("현금 서비스를 결제할 카드가 선택되지 않았습니다.\r\n\r\n신용 카드 목록에서 카드를 우선 선택해주십시오." ,"알림" , MessageBoxButtons.OK ,MessageBoxIcon.Warning);				
				return;
			}
			// Compared as text; the KeyUp handler turns an empty or unparsable box into "0".
			if(textBoxCashMoney.Text == "0")
			{
				System.Windows.Forms.MessageBox.Show("현금 서비스 금액이 0 원입니다.\r\n\r\n현금 서비스 금액을 입력해주십시오." ,"알림" , MessageBoxButtons.OK ,MessageBoxIcon.Warning);				
				return;
			}
			// A zero fee needs no category, but for type 0 the user must confirm it. A non-zero
			// fee requires a category id.
			if(textBoxPayMoney.Text == "0")
			{
				if(comboBoxType.SelectedIndex == 0)
				{
					if(System.Windows.Forms.MessageBox.Show("현금 서비스 인출 수수료가 0 원입니다.\r\n\r\n수수료가 없거나 수수료를 입력하지않으시겠습니까 ?" ,"알림" , MessageBoxButtons.YesNo ,MessageBoxIcon.Question) == DialogResult.No)				
					{
						return;
					}
				}
			}
			else if(ii_treeID == 0)
			{
				System.Windows.Forms.MessageBox.Show("수수료에 대한 분류 항목이 설정되어있지 않습니다.\r\n\r\n수수료의 지출 분류 항목을 설정해주십시오." ,"알림" , MessageBoxButtons.OK ,MessageBoxIcon.Warning);				
				return;
			}
			
			// Type 1 needs a bank; for type 0 the bank list is disabled.
			if(comboBoxType.SelectedIndex == 1 && comboBoxBank.SelectedIndex <0)
			{
				System.Windows.Forms.MessageBox.Show("서비스 유형이 통장 입금 방식인데 통장 목록에서 통장을 선택하지 않으셨습니다.\r\n\r\n은행(통장) 목록에서 통장을 우선 선택해주십시오." ,"알림" , MessageBoxButtons.OK ,MessageBoxIcon.Warning);				
				return;
			}
			// checkSave reports true only when the user agreed to save.
			if(System.Windows.Forms.MessageBox.Show("현금 서비스 내역을 저장하시겠습니까 ?\r\n\r\n확인 버튼을 누르시면 설정하신데로 바로 내역이 저장됩니다." ,"알림" , MessageBoxButtons.YesNo ,MessageBoxIcon.Question) == DialogResult.Yes)				
			{
				ib_ok = true;
				saveData();				
			}
			
		}
		//automatic saving
		private void saveData()
		{
			// Runs only after confirmation. It stores only the fee category, in every row of the
			// setup table because the update has no condition, so loadPayBankTree restores it next
			// time. The amounts stay in the form for the caller's getters, and the form closes
			// afterwards.
			if(oleDbConnection1.State == ConnectionState.Closed)				
			{					
				oleDbConnection1.Open();				
			}
			
			String s_cmd = "";
			s_cmd  = " update ";
			s_cmd += "		lanrerelSetupTable ";
			s_cmd += "	set ";
			s_cmd +=	"		cardCashMoneyTreeID = " + ii_treeID ;
			
			oleDbCommand1 = new OleDbCommand(s_cmd, oleDbConnection1 );
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();
			
			oleDbConnection1.Close();
			this.Close();
		}
		//서비스 타입을 돌려줌
		public int getCardServiceType()
		{
			// -1 until a type is chosen; labelOK_Click allows saving only with 0 or 1.
			return this.comboBoxType.SelectedIndex;
		}
		public int getCardCashMoney()
		{
			// Strips the commas added by KeyUp before parsing, so "12,345" gives 12345.
			return System.Convert.ToInt32(textBoxCashMoney.Text.Replace(",",""));
		}
		public int getCarCashPayMoneyI()
		{
			return System.Convert.ToInt32(textBoxPayMoney.Text.Replace(",",""));
		}
		
		public int getTreeID()
		{
			// May be 0 when no category is set, since a zero fee can be saved without one.
			return ii_treeID;
		}
		private void textBoxCashMoney_DoubleClick(object sender, System.EventArgs e)
		{
			
			int i_commaPos;
			String s_tempData;
			double i_checkedData;
			
			Lanrerel.FormCalculator formTemp = new Lanrerel.FormCalculator();			

			formTemp.ShowDialog();
			
			if(formTemp.getApplyChecked())								
			{
				i_checkedData = formTemp.getCalculatedData();
				// Rounds the calculator result to a whole number, formats it with group separators
				// and drops the last three characters, expecting a decimal part such as ".00":
				// 12345 becomes "12,345.00" and then "12,345".
				s_tempData = System.Convert.ToInt64(i_checkedData).ToString("n");				
				i_commaPos = s_tempData.Length - 3;
				textBoxCashMoney.Text = s_tempData.Substring(0, i_commaPos);
			}
			labelOK.Focus();
		}
		private void textBoxPayMoney_DoubleClick(object sender, System.EventArgs e)
		{		
			
			int i_commaPos;
			String s_tempData;
			double i_checkedData;

			Lanrerel.FormCalculator formTemp = new Lanrerel.FormCalculator();			

			formTemp.ShowDialog();
			
			if(formTemp.getApplyChecked())								
			{
				i_checkedData = formTemp.getCalculatedData();
				// Same conversion as for the cash amount.
				s_tempData = System.Convert.ToInt64(i_checkedData).ToString("n");				
				i_commaPos = s_tempData.Length - 3;
				textBoxPayMoney.Text = s_tempData.Substring(0, i_commaPos);
			}
			labelOK.Focus();
		}
		
		private void textBoxPayMoney_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Only digits and backspace (0x08) reach the box; the commas come from the KeyUp
			// reformat.
			if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 0x08) 
			{
				e.Handled  = true;
			}
		}

		private void textBoxCashMoney_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			
			if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 0x08) 
			{
				e.Handled  = true;
			}
		}

		private void textBoxPayMoney_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				int i_val=0;
				try
				{
					// Any parse failure, such as an empty box or a value beyond int range, becomes
					// 0.
					i_val = System.Convert.ToInt32(textBoxPayMoney.Text.Replace(",",""));
				}
				catch(Exception ex)
				{
					ex.Message.Trim();
					i_val = 0;
				}
				int i_orgPos = textBoxPayMoney.SelectionStart;
				int i_length = textBoxPayMoney.Text.Length;
  
				textBoxPayMoney.Text = String.Format("{0:#,##0}",i_val);
  
				// When reformatting adds a comma the caret moves one place right: typing 9 after
				// 999 gives 9999 (length 4), shown as 9,999 (length 5), so the caret goes from 4
				// to 5. A shorter result leaves the caret index unchanged.
				if(i_length < textBoxPayMoney.Text.Length) i_orgPos ++;
				textBoxPayMoney.SelectionStart = i_orgPos;
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}

		private void textBoxCashMoney_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				int i_val=0;
				try
				{
					// Same reformatting as textBoxPayMoney_KeyUp.
					i_val = System.Convert.ToInt32(textBoxCashMoney.Text.Replace(",",""));
				}
				catch(Exception ex)
				{
					ex.Message.Trim();
					i_val = 0;
				}
				int i_orgPos = textBoxCashMoney.SelectionStart;
				int i_length = textBoxCashMoney.Text.Length;
  
				textBoxCashMoney.Text = String.Format("{0:#,##0}",i_val);
  
				if(i_length < textBoxCashMoney.Text.Length) i_orgPos ++;
				textBoxCashMoney.SelectionStart = i_orgPos;
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}

		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
		}
		
		//은행(통장) 아이디 돌려줌
		public int getBankID()
		{
			// Holds an id only after a bank has been selected; stays 0 otherwise, as it does for
			// type 0.
			return ii_bankID;
		}

		private void comboBoxBank_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			String s_cmd;
			String s_return = comboBoxBank.SelectedItem.ToString();
			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}
		
			s_cmd = " select ";
			s_cmd += "		bankid ";
			s_cmd += " from ";
			s_cmd += "		bankTable ";
			s_cmd += "	where ";
			s_cmd += "		bankname = ?";
			
			oleDbCommand1 = new OleDbCommand(s_cmd, oleDbConnection1 );
			oleDbCommand1.Parameters.AddWithValue("@bankname", s_return);

			try				
			{
				// No matching row or an unparsable value falls into the catch and gives 0.
				ii_bankID = System.Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString().Trim());
			}
			catch(Exception es)
			{
				es.Message.Trim();
				ii_bankID = 0;
			}
			
			oleDbCommand1.Dispose();			
			oleDbConnection1.Close();
			
		}

		private void textBoxCashMoney_TextChanged(object sender, System.EventArgs e)
		{
			
		}

		private void comboBoxType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Type 0 uses the fee and its category and no bank; any other index, including 1, is
			// the reverse. Until a type is picked all three stay enabled.
			if(comboBoxType.SelectedIndex == 0)
			{
				this.comboBoxBank.Enabled = false;
				this.textBoxPayMoney.Enabled = true;
				this.textBoxTree.Enabled = true;
			}
			else
			{
				this.comboBoxBank.Enabled = true;
				this.textBoxPayMoney.Enabled = false;
				this.textBoxTree.Enabled = false;
			}
		}

		private void FormCardCash_Activated(object sender, System.EventArgs e)
		{
			
		}

		public bool checkSave()
		{
			return ib_ok;
		}
	}
}
