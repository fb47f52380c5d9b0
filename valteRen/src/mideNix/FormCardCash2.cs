/*
 * Runs a borderless, draggable dialog that records a credit-card cash-service entry: the card, the
 * service type, the deposit bank, the amount, the fee and the fee's category item. On load it
 * fills the card and bank lists from an Access (Jet) database in the storage folder, and it shows
 * the saved fee category as a path built by walking treeTable upward. Every database method opens
 * the shared connection if it is closed and closes it afterwards, and each one replaces the single
 * oleDbCommand1 field. The OK label checks the inputs, sets the accepted flag and, once the user
 * confirms, writes only the category ID to the setup table and closes. The caller then reads the
 * rest of the entry through the public getters, which read the controls that still hold the user's
 * selections.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace mideNix
{
	/// <summary>
	/// Summary description for FormCardCash2.
	/// </summary>
	public class FormCardCash2 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textBoxCashMoney;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxPayMoney;
		private System.Windows.Forms.TextBox textBoxTree;
		private System.Windows.Forms.Label labelOK;
		private System.Windows.Forms.Label labelCancel;
		/// <summary>
		/// Set to true by labelOK_Click once every check passes, and returned by checkSave.
		/// </summary>
		private bool ib_ok = false;
		private int ii_money = 0;
		private int ii_checkMoney = 0;
		/// <summary>
		/// Fee category tree ID, where 0 means none is set. It is loaded from the setup table,
		/// replaced by the tree picker, reset to 0 by getFullTreePath when the item is not found,
		/// and saved by saveData.
		/// </summary>
		private int ii_treeID = 0;
		/// <summary>
		/// Bank ID for the current bank selection. It is 0 when the lookup fails.
		/// </summary>
		private int ii_bankID = 0;
		/// <summary>
		/// Client coordinates of the last mouse press on the form, used to drag the borderless
		/// window.
		/// </summary>
		private System.Drawing.Point ipt_mousePoint;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		// 저장될 곳의 경로
		private string is_storageLocation = "";
		private System.Windows.Forms.ComboBox comboBox1;
		int ii_selectedBank = -1;
		private System.Windows.Forms.ComboBox comboBoxType;
		private System.Windows.Forms.ComboBox comboBoxBank;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// An argument of "C" selects the application's startup folder. Any other value is used as
		/// the folder path unchanged. The folder holds lanrerelData.mdb and is also passed to
		/// FormItemTree.
		/// </summary>
		public FormCardCash2(string as_dir)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			string ls_dir = as_dir;
			
			if(ls_dir == "C")
			{
				ls_dir = System.Windows.Forms.Application.StartupPath;
			}
			
			is_storageLocation = ls_dir;

			// The folder is wrapped in quotes inside Data Source. The connection is only
			// configured here and is opened later by each query method.
			oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;" +
				"Data Source=\"" + ls_dir + "\\lanrerelData.mdb\";Mode=Share Deny None;" +
				"Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;" +
				"Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;" +
				"Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormCardCash2));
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
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Location = new System.Drawing.Point(95, 14);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(125, 20);
			this.comboBox1.TabIndex = 7;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// comboBoxType
			// 
			this.comboBoxType.DisplayMember = "0";
			this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxType.Items.AddRange(new object[] {
															  "현금인출기로 찾음",
															  "통장으로 입금받음"});
			this.comboBoxType.Location = new System.Drawing.Point(95, 35);
			this.comboBoxType.Name = "comboBoxType";
			this.comboBoxType.Size = new System.Drawing.Size(125, 20);
			this.comboBoxType.TabIndex = 8;
			this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
			// 
			// comboBoxBank
			// 
			this.comboBoxBank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBank.Location = new System.Drawing.Point(95, 56);
			this.comboBoxBank.Name = "comboBoxBank";
			this.comboBoxBank.Size = new System.Drawing.Size(125, 20);
			this.comboBoxBank.TabIndex = 9;
			this.comboBoxBank.SelectedIndexChanged += new System.EventHandler(this.comboBoxBank_SelectedIndexChanged);
			// 
			// FormCardCash2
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
			this.Name = "FormCardCash2";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormCardCash2";
			this.TopMost = true;
			this.TransparencyKey = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(128)));
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormCardCash2_MouseDown);
			this.Load += new System.EventHandler(this.FormCardCash2_Load);
			this.Activated += new System.EventHandler(this.FormCardCash2_Activated);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormCardCash2_MouseMove);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Each loader opens and closes the connection on its own, so the order does not depend on
		/// shared connection state. The help memo with number 14 is shown only when its getRead
		/// returns true.
		/// </summary>
		private void FormCardCash2_Load(object sender, System.EventArgs e)
		{
			loadCardList();
			loadBankList();
			loadPayBankTree();
			FormShowHelpMemo formShowHelpMemo = new mideNix.FormShowHelpMemo(14);
			
			if(formShowHelpMemo.getRead())
			{
				formShowHelpMemo.ShowDialog();
			}
		}

		// 카드리스트를 불러옴.
		private void loadCardList()
		{
			// Lists only cards with cardVisible = 1 and cardStatus 'Y', in cardOrder. The memo
			// text is the only thing stored in the combo, and getCardID maps that text back to an
			// ID.
			string ls_sql = "";

			string ls_memo = "";

			if(this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				this.oleDbConnection1.Open();
			}

			ls_sql = " select ";
			ls_sql = ls_sql + "		cardMemo ";
			ls_sql = ls_sql + "	from ";
			ls_sql = ls_sql + "		cardTable ";
			ls_sql = ls_sql + "	where ";
			ls_sql = ls_sql + "		cardVisible = 1 ";
            ls_sql = ls_sql + "		and cardStatus = 'Y' ";
			ls_sql = ls_sql + " order by ";
			ls_sql = ls_sql + "		cardOrder asc";

			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
			System.Data.OleDb.OleDbDataReader tempReader = this.oleDbCommand1.ExecuteReader();

			// 기존 리스트를 삭제
			this.comboBox1.Items.Clear();
			while(tempReader.Read())
			{
				ls_memo = tempReader.GetString(0);

				this.comboBox1.Items.Add(ls_memo);
			}

            tempReader.Close();
			
			this.oleDbConnection1.Close();
		}

		private void loadBankList()
		{
			// Same pattern as loadCardList, for visible banks in bankOrder.
			// comboBoxBank_SelectedIndexChanged later maps the chosen name back to bankid.
			string ls_sql = "";

			string ls_memo = "";

			if(this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				this.oleDbConnection1.Open();
			}

			ls_sql = " select ";
			ls_sql = ls_sql + "		bankName ";
			ls_sql = ls_sql + "	from ";
			ls_sql = ls_sql + "		bankTable ";
			ls_sql = ls_sql + "	where ";
			ls_sql = ls_sql + "		bankVisible = 1 ";
			ls_sql = ls_sql + " order by ";
			ls_sql = ls_sql + "		bankOrder asc";

			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
			System.Data.OleDb.OleDbDataReader tempReader = this.oleDbCommand1.ExecuteReader();

			// 기존 리스트를 삭제
			this.comboBoxBank.Items.Clear();
			while(tempReader.Read())
			{
				ls_memo = tempReader.GetString(0);

				this.comboBoxBank.Items.Add(ls_memo);
			}

            tempReader.Close();
			
			this.oleDbConnection1.Close();
		}

		private void loadPayBankTree()
		{
			// Reads the saved fee category. ExecuteScalar returns the first column of the first
			// row of lanrerelSetupTable.
			string ls_sql;

			string ls_fullTreePath = "";

			ls_sql = " select ";
			ls_sql = ls_sql + "		cardCashMoneyTreeID ";
			ls_sql = ls_sql + "	from ";
			ls_sql = ls_sql + "		lanrerelSetupTable ";

			if(this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				this.oleDbConnection1.Open();
			}

			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
			
			this.ii_treeID = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());

			this.oleDbCommand1.Dispose();

			// The connection is closed before getFullTreePath, which reopens it itself.
			this.oleDbConnection1.Close();

			// When the saved ID is 0, textBoxTree keeps its designer placeholder text.
			if(ii_treeID != 0)
			{
				// 항목에 대한 전체 경로를 구함
				ls_fullTreePath = getFullTreePath(System.Convert.ToInt64(this.ii_treeID));

				this.textBoxTree.Text = ls_fullTreePath;
			}
		}

		private void FormCardCash2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Stores the grab offset inside the form for FormCardCash2_MouseMove.
			ipt_mousePoint = new Point(e.X, e.Y);
		}

		private void FormCardCash2_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				int x, y;

				// Subtracting the offset keeps the grabbed point under the cursor. For example, a
				// press at (30,10) with the cursor at screen (500,300) moves the form to
				// (470,290).
				x = Control.MousePosition.X - ipt_mousePoint.X;
				y = Control.MousePosition.Y - ipt_mousePoint.Y;
				SetDesktopLocation(x, y);
			}
		}

		/// <summary>
		/// Walks from the given item up through treeParent links until a parent of 0, putting each
		/// name in front with "⇒" between names. This gives root⇒…⇒leaf. It then removes the root
		/// segment and adds a sign. Example: leaf "Fee" under "Bank" under root "Out" builds
		/// "Out⇒Bank⇒Fee", which becomes "Bank⇒Fee" with a "-" or "+" in front.
		/// </summary>
		private string getFullTreePath(long ai_treeID)
		{
			string ls_sql;
			string ls_fullTreePath = "";
			string ls_treeID = ai_treeID.ToString();
			string ls_treeType = "";

			int li_start = -99;
			int li_parentTreeID;

			bool lb_openYN = false;

			// DB 가 닫혀있으면 열어줌
			if(this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				// The flag only decides whether to open the connection. The close at the end
				// always runs.
				lb_openYN = true;
			}

			if(lb_openYN)
			{
				this.oleDbConnection1.Open();
			}

			li_parentTreeID = System.Convert.ToInt32(ls_treeID);

			// 루프의 제어 지역변수
			ls_treeType = "지출";

			ls_fullTreePath = "";

			while(li_parentTreeID != 0)
			{
				ls_sql = " select ";
				ls_sql = ls_sql + "		treeParent, treeName, treeType ";
				ls_sql = ls_sql + "	from ";
				ls_sql = ls_sql + "		treeTable ";
				ls_sql = ls_sql + " where ";
				ls_sql = ls_sql + "		treeID = " + li_parentTreeID;

				this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);

				System.Data.OleDb.OleDbDataReader tempReader = this.oleDbCommand1.ExecuteReader();

				// A missing row ends the walk and replaces the whole path with the prompt string,
				// dropping any names already collected.
				if(tempReader.HasRows == false)
				{
					li_parentTreeID = 0;

					tempReader.Close();
					ls_fullTreePath = "분류 항목을 선택해주십시오.";
				}
				else
				{
					// 해당 항목명을 가져옴.
					while(tempReader.Read())
					{
						if(ls_fullTreePath.Trim().Length != 0)
						{
							ls_fullTreePath = tempReader.GetString(1) + "⇒" + ls_fullTreePath;
						}
						else
						{
							ls_fullTreePath = tempReader.GetString(1);
						}

						// The parent ID drives the next query. treeType is overwritten at each
						// level, so after the loop it holds the root's type, which chooses the
						// sign.
						li_parentTreeID = tempReader.GetInt32(0);
						ls_treeType = tempReader.GetString(2);
					}
				}

				tempReader.Close();
			}

			this.oleDbCommand1.Dispose();

			this.oleDbConnection1.Close();

			// 문자 찾을 위치로 ⇒ 값을 찾음.
			// 사용자에게 항목전체 경로만 보여주기 위하여 최상위 항목을 설정하는
			// ⇒ 문자열과 최상위 항목명을 자름.
			li_start = ls_fullTreePath.IndexOf("⇒", 0);

			// Only paths with at least two levels (containing "⇒") lose the root name and gain a
			// sign. A single-level path or the prompt is returned as it is. The +1 skips the
			// one-character arrow.
			if(li_start > 0)
			{
				ls_fullTreePath = ls_fullTreePath.Substring(li_start + 1, ls_fullTreePath.Length - li_start - 1);

				if(ls_treeType == "지출")
				{
					ls_fullTreePath = "-" + ls_fullTreePath;
				}
				else
				{
					ls_fullTreePath = "+" + ls_fullTreePath;
				}
			}
			// 문자열은 "분류 항목을 선택해주십시오." 라면 항목이 없으므로 0 으로 초기화 해줌.
			if(ls_fullTreePath == "분류 항목을 선택해주십시오.")
			{
				// Clearing the ID here makes labelOK_Click reject a nonzero fee until a valid
				// category is picked.
				this.ii_treeID = 0;
			}

			return ls_fullTreePath;
		}

		private void labelCancel_Click(object sender, System.EventArgs e)
		{
			// Resetting the amount makes getCardCashMoney return 0 after a cancel.
			this.textBoxCashMoney.Text = "0";

			this.Close();
		}

		private void textBoxCashMoney_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			
		}

		/// <summary>
		/// Maps the selected card memo text to cardid through a parameterized query. It needs a
		/// selection in comboBox1, because SelectedItem is dereferenced. It opens and closes the
		/// connection itself.
		/// </summary>
		public int getCardID()
		{
			int li_cardID = 0;

			string ls_sql = "";

			// 디비 연결
			if(this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				this.oleDbConnection1.Open();
			}

			ls_sql = " select ";
			ls_sql = ls_sql + "		cardid ";
			ls_sql = ls_sql + " from ";
			ls_sql = ls_sql + "		cardTable ";
			ls_sql = ls_sql + " where ";
			ls_sql = ls_sql + "		cardMemo = ?";

			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
			this.oleDbCommand1.Parameters.AddWithValue("@cardMemo", this.comboBox1.SelectedItem.ToString());

			li_cardID = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());

			this.oleDbCommand1.Dispose();

			this.oleDbConnection1.Close();

			return li_cardID;
		}

		public string getCardName()
		{
			return this.comboBox1.SelectedItem.ToString();
		}

		private void textBoxPayMoney_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			
		}

		private void textBoxTree_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bool lb_applied = false;
			string ls_fullTreePath = "";

			// Shows the category picker modally. Nothing changes unless the picker reports that a
			// choice was applied.
			FormItemTree formItemTree = new mideNix.FormItemTree(this.is_storageLocation);
			formItemTree.ShowDialog();

			lb_applied = formItemTree.getApplied();

			if(lb_applied == false)
			{
				return;
			}

			// Stores the ID first, because getFullTreePath may reset it to 0 when the item is not
			// found.
			this.ii_treeID = System.Convert.ToInt32(formItemTree.getSelectedNode());

			ls_fullTreePath = getFullTreePath(formItemTree.getSelectedNode());

			this.textBoxTree.Text = ls_fullTreePath;

			this.labelOK.Focus();
		}

		/// <summary>
		/// Checks run in this order: service type, card, nonzero amount, fee rules, then the bank
		/// for the deposit type. Each failure shows a message and leaves the form open.
		/// </summary>
		private void labelOK_Click(object sender, System.EventArgs e)
		{
			// 서비스 종류가 입력되었는지 확인
			if(this.comboBoxType.SelectedIndex < 0)
			{
				MessageBox.Show("현금 서비스 유형이 선택되지 않았습니다.\r\n\r\n서비스 유형 목록에서 선택해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// 입력된 카드가 있는지 확링
			if(this.comboBox1.SelectedIndex < 0)
			{
				MessageBox.Show("현금 서비스를 결제할 카드가 선택되지 않았습니다.\r\n\r\n신용 카드 목록에서 카드를 우선 선택해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			
            // Compares the text exactly. The KeyUp formatting turns an empty or unparsable box
            // into "0", so this check also catches those cases.
            if(this.textBoxCashMoney.Text == "0")
            {
                MessageBox.Show("현금 서비스 금액이 0 원입니다.\r\n\r\n현금 서비스 금액을 입력해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // A zero fee needs confirmation only for the ATM type (index 0). For the deposit type
            // the fee box is disabled and passes without a prompt.
            if (this.textBoxPayMoney.Text == "0")
            {
                if (this.comboBoxType.SelectedIndex == 0)
                {
                    if (MessageBox.Show("현금 서비스 인출 수수료가 0 원입니다.\r\n\r\n수수료가 없거나 수수료를 입력하지않으시겠습니까 ?", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }
            }
            else
            {
	            if(this.ii_treeID == 0)
	            {
		            MessageBox.Show("수수료에 대한 분류 항목이 설정되어있지 않습니다.\r\n\r\n수수료의 지출 분류 항목을 설정해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		            return;
	            }
            }
			
			// 은행 목록 선책
			if(this.comboBoxType.SelectedIndex == 1 && this.comboBoxBank.SelectedIndex < 0)
			{
				MessageBox.Show("서비스 유형이 통장 입금 방식인데 통장 목록에서 통장을 선택하지 않으셨습니다.\r\n\r\n은행(통장) 목록에서 통장을 우선 선택해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// The flag is set before the save question. An answer of No leaves checkSave true
			// while the form stays open.
			this.ib_ok = true;

			if(MessageBox.Show("현금 서비스 내역을 저장하시겠습니까 ?\r\n\r\n확인 버튼을 누르시면 설정하신데로 바로 내역이 저장됩니다.", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				this.saveData();
			}
		}

		/// <summary>
		/// Updates cardCashMoneyTreeID in every row of lanrerelSetupTable, since there is no where
		/// clause, and then closes the form. The other entry values are left for the caller to read
		/// through the getters.
		/// </summary>
		private void saveData()
		{
			if(this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				this.oleDbConnection1.Open();
			}

			string ls_sql;
			ls_sql = " update ";
			ls_sql = ls_sql + "		lanrerelSetupTable ";
			ls_sql = ls_sql + "	set ";
			ls_sql = ls_sql + "		cardCashMoneyTreeID = " + this.ii_treeID;

			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);

			this.oleDbCommand1.ExecuteNonQuery();

			this.oleDbCommand1.Dispose();

			this.oleDbConnection1.Close();

			this.Close();
		}

        //현금서비스의 타입
        public int getCardServiceType()
        {
			// 0 means ATM withdrawal, 1 means deposit to an account, and -1 means no selection.
			return this.comboBoxType.SelectedIndex;
        }

        public int getCardCashMoney()
        {
			// Commas from the KeyUp formatting are removed before conversion, so "1,234" becomes
			// 1234.
			return System.Convert.ToInt32(this.textBoxCashMoney.Text.Replace(",", ""));
        }

        public int getCarCashPayMoneyI()
        {
			return System.Convert.ToInt32(this.textBoxPayMoney.Text.Replace(",", ""));
        }

        public int getTreeID()
        {
			return ii_treeID;
        }

		/// <summary>
		/// Convert.ToInt64 rounds the calculator result to a whole number. The "n" format adds
		/// group separators and decimals, and the last three characters are cut off. Example:
		/// 12345.6 becomes 12346, then "12,346.00", then "12,346". This assumes a culture whose N
		/// format ends in a separator and two digits.
		/// </summary>
		private void textBoxCashMoney_DoubleClick(object sender, System.EventArgs e)
		{
			string ls_money = "";

			double li_final_data = 0;

			int LENGTH;

            Lanrerel.FormCalculator fc = new Lanrerel.FormCalculator();

            fc.ShowDialog();

            if (fc.getApplyChecked())
            {
                li_final_data = fc.getCalculatedData();

                ls_money = System.Convert.ToInt64(li_final_data).ToString("n");

                //'n' 형식은 1000단위로 구분, 소숫점 두자리까지 표시
                //소숫점 부분을 자른다.

                LENGTH = ls_money.Length - 3;

                this.textBoxCashMoney.Text = ls_money.Substring(0, LENGTH);
            }

			this.labelOK.Focus();
		}

		/// <summary>
		/// Same calculator flow as textBoxCashMoney_DoubleClick, applied to the fee box.
		/// </summary>
		private void textBoxPayMoney_DoubleClick(object sender, System.EventArgs e)
		{
			string ls_money = "";
			
			double li_final_data = 0;
			
			int LENGTH = 0;

            Lanrerel.FormCalculator fc = new Lanrerel.FormCalculator();
            fc.ShowDialog();

            if (fc.getApplyChecked())
            {
                li_final_data = fc.getCalculatedData();

                ls_money = System.Convert.ToInt64(li_final_data).ToString("n");

                //'n' 형식은 1000단위로 구분, 소숫점 두자리까지 표시
                //소숫점 부분을 자른다.

                LENGTH = ls_money.Length - 3;

                this.textBoxPayMoney.Text = ls_money.Substring(0, LENGTH);
            }

			this.labelOK.Focus();
		}

		/// <summary>
		/// Lets through only digits and backspace (character 8). Any other typed character is
		/// marked handled, so it is not inserted.
		/// </summary>
		private void textBoxPayMoney_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// 키이벤트를 통하여 숫자인지 확인하고
			// 아니면 key이벤트 처리를 하지 않음.
			if(!Char.IsDigit(e.KeyChar) && e.KeyChar!=8)
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Same digit-and-backspace filter as the fee box.
		/// </summary>
		private void textBoxCashMoney_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// 키이벤트를 통하여 숫자인지 확인하고
			// 아니면 key이벤트 처리를 하지 않음.
			if(!Char.IsDigit(e.KeyChar) && e.KeyChar!=8)
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Reformats the fee after every key. Commas are removed, the text is parsed, any failure
		/// (empty text, or beyond the int range) becomes 0, and the value is rewritten with
		/// thousands separators. When the text grows, the caret moves right by one. Example: "1234"
		/// with the caret at 4 becomes "1,234" with the caret at 5.
		/// </summary>
		private void textBoxPayMoney_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				int ii_value = 0;

				try
				{
					ii_value = System.Convert.ToInt32(this.textBoxPayMoney.Text.Replace(",", ""));
				}
				catch (Exception err)
				{
					string rr = err.Message.ToString();
					ii_value = 0;
				}
			
				int li_selPosition = this.textBoxPayMoney.SelectionStart;
				int li_prev_length = this.textBoxPayMoney.Text.Length;
				this.textBoxPayMoney.Text = string.Format("{0:#,##0}", ii_value);

				if(li_prev_length < this.textBoxPayMoney.Text.Length)
				{
					li_selPosition++;
				}

				// 마우스가 있는 곳의 위치를 지정
				this.textBoxPayMoney.SelectionStart = li_selPosition;
			}
			catch(System.Exception err)
			{
				MessageBox.Show(err.Message.ToString());
			}
		}

		/// <summary>
		/// Same reformatting and caret adjustment as textBoxPayMoney_KeyUp, for the cash amount.
		/// </summary>
		private void textBoxCashMoney_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				int ii_value = 0;

				try
				{
					ii_value = System.Convert.ToInt32(this.textBoxCashMoney.Text.Replace(",", ""));
				}
				catch (Exception err)
				{
					string rr = err.Message.ToString();
					ii_value = 0;
				}
			
				int li_selPosition = this.textBoxCashMoney.SelectionStart;
				int li_prev_length = this.textBoxCashMoney.Text.Length;
				this.textBoxCashMoney.Text = string.Format("{0:#,##0}", ii_value);

				if(li_prev_length < this.textBoxCashMoney.Text.Length)
				{
					li_selPosition++;
				}

				// 마우스가 있는 곳의 위치를 지정
				this.textBoxCashMoney.SelectionStart = li_selPosition;
			}
			catch(System.Exception err)
			{
				MessageBox.Show(err.Message.ToString());
			}
		}

		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		public int getBankID()
		{
			return this.ii_bankID;
		}

		/// <summary>
		/// Looks up bankid by the selected name. When no row matches, ExecuteScalar returns null
		/// and ToString throws. That exception, like any other failure, is caught and sets the ID
		/// to 0.
		/// </summary>
		private void comboBoxBank_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string ls_sql;
			string ls_bankName = this.comboBoxBank.SelectedItem.ToString();

			// 디비 연결
			if(this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				this.oleDbConnection1.Open();
			}

			ls_sql = " select ";
			ls_sql = ls_sql + "		bankid ";
			ls_sql = ls_sql + " from ";
			ls_sql = ls_sql + "		bankTable ";
			ls_sql = ls_sql + "	where ";
			ls_sql = ls_sql + "		bankname = ?";

			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
			this.oleDbCommand1.Parameters.AddWithValue("@bankname", ls_bankName);

			try
			{
				this.ii_bankID = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString().Trim());
			}
			catch(System.Exception err)
			{
				string str = err.Message.ToString();

				this.ii_bankID = 0;
			}
			this.oleDbCommand1.Dispose();

			this.oleDbConnection1.Close();
		}

		private void textBoxCashMoney_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		// 서비스 종류 콤보박스 변경의 이벤트
		private void comboBoxType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// 현금인출기로 찾음
			if(this.comboBoxType.SelectedIndex == 0)
			{
				// ATM withdrawal enables the fee and category inputs and disables the bank list.
				// The deposit type does the reverse. Until a type is chosen, all three inputs stay
				// enabled as designed.
				this.comboBoxBank.Enabled = false;
				this.textBoxPayMoney.Enabled = true;
				this.textBoxTree.Enabled = true;
			}
			else // 통장으로 입금
			{
				this.comboBoxBank.Enabled = true;
				this.textBoxPayMoney.Enabled = false;
				this.textBoxTree.Enabled = false;
			}
		}

		private void FormCardCash2_Activated(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Reports whether OK passed validation. The caller uses it to decide whether to read the
		/// getters.
		/// </summary>
		public bool checkSave()
		{
			return this.ib_ok;
		}
	}
}
