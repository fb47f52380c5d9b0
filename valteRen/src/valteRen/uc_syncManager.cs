/*
 * Lets the user reset how data is synchronised between the local Access database and a remote sync
 * server. Each clickable label asks for confirmation, then sends a control command to the server
 * over HTTP. The credentials for that command come from the parent uc_easyNote. In the PC reset
 * case, a successful server call is followed by marking every row of six local tables with n_share
 * = 'I'. A failed server call returns before any local update runs, so the database stays
 * unchanged.
 */
#region Using directives
using System.IO;
using System;
using System.Text; 
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
#endregion
 
namespace valteRen 
{
	/// <summary>
	/// Hosted inside a uc_easyNote, because every click handler casts Parent to that type to read
	/// credentials.
	/// </summary>
	public class uc_syncManager : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.PictureBox pictureBoxBG;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label labelResetPC;
		private System.Windows.Forms.Label labelResetServerIPhone;
		private System.Windows.Forms.Label labelResetServerPC;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label labelDeleteServerPC;
		private System.Windows.Forms.Label label12;
		/// <summary>
		/// Created in InitializeComponent and given its connection string in the constructor.
		/// labelResetPC_Click opens it and closes it for each reset.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		/// <summary>
		/// Replaced by a new command for each SQL statement and disposed right after that statement
		/// runs.
		/// </summary>
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
  
		public uc_syncManager()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The database file lanrerelData.mdb is expected to sit in the executable's folder.
			string ls_startupPath = Application.StartupPath;

			// This must follow InitializeComponent, since oleDbConnection1 is null until that
			// method creates it.
			oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_startupPath + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
		}

  
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not when called from a
			// finalizer.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(uc_syncManager));
			this.pictureBoxBG = new System.Windows.Forms.PictureBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.labelResetPC = new System.Windows.Forms.Label();
			this.labelResetServerIPhone = new System.Windows.Forms.Label();
			this.labelResetServerPC = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.labelDeleteServerPC = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.label2 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pictureBoxBG
			// 
			this.pictureBoxBG.BackColor = System.Drawing.Color.White;
			this.pictureBoxBG.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxBG.Image")));
			this.pictureBoxBG.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxBG.Name = "pictureBoxBG";
			this.pictureBoxBG.Size = new System.Drawing.Size(834, 555);
			this.pictureBoxBG.TabIndex = 46;
			this.pictureBoxBG.TabStop = false;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(233)), ((System.Byte)(233)), ((System.Byte)(233)));
			this.label4.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label4.Location = new System.Drawing.Point(25, 12);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(755, 14);
			this.label4.TabIndex = 61;
			this.label4.Text = "PC 유리트와 아이폰 유리트의 동기화 자료들을 관리합니다. (동기화를 위한 자료는 유리트 동기화 서버에 보관됩니다.)";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(45, 101);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(709, 22);
			this.label1.TabIndex = 62;
			this.label1.Text = "동기화 서버에 올려둔 모든 PC 자료들을 초기화시키고 PC 의 자료들을 동기화 서버로 모두 새로 올리는 기능입니다";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(45, 321);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(723, 27);
			this.label3.TabIndex = 64;
			this.label3.Text = "동기화 서버에 있는 자료들을 PC 유리트로 모두 다시 내려 받도록 설정을 초기화 후 재실행시 재동기화가 되는 기능입니다";
			// 
			// labelResetPC
			// 
			this.labelResetPC.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelResetPC.Image = ((System.Drawing.Image)(resources.GetObject("labelResetPC.Image")));
			this.labelResetPC.Location = new System.Drawing.Point(24, 62);
			this.labelResetPC.Name = "labelResetPC";
			this.labelResetPC.Size = new System.Drawing.Size(350, 20);
			this.labelResetPC.TabIndex = 66;
			this.labelResetPC.Text = "동기화 서버의 PC 자료 초기화";
			this.labelResetPC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelResetPC.Click += new System.EventHandler(this.labelResetPC_Click);
			// 
			// labelResetServerIPhone
			// 
			this.labelResetServerIPhone.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelResetServerIPhone.Image = ((System.Drawing.Image)(resources.GetObject("labelResetServerIPhone.Image")));
			this.labelResetServerIPhone.Location = new System.Drawing.Point(24, 277);
			this.labelResetServerIPhone.Name = "labelResetServerIPhone";
			this.labelResetServerIPhone.Size = new System.Drawing.Size(350, 20);
			this.labelResetServerIPhone.TabIndex = 67;
			this.labelResetServerIPhone.Text = "동기화 서버의 자료를  PC 로 다시 내려받기";
			this.labelResetServerIPhone.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelResetServerIPhone.Click += new System.EventHandler(this.labelResetServerIPhone_Click);
			// 
			// labelResetServerPC
			// 
			this.labelResetServerPC.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelResetServerPC.Image = ((System.Drawing.Image)(resources.GetObject("labelResetServerPC.Image")));
			this.labelResetServerPC.Location = new System.Drawing.Point(609, 222);
			this.labelResetServerPC.Name = "labelResetServerPC";
			this.labelResetServerPC.Size = new System.Drawing.Size(350, 20);
			this.labelResetServerPC.TabIndex = 68;
			this.labelResetServerPC.Text = "동기화 서버의 자료들을 모두 아이폰으로 내려받기";
			this.labelResetServerPC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelResetServerPC.Visible = false;
			this.labelResetServerPC.Click += new System.EventHandler(this.labelResetServerPC_Click);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Gainsboro;
			this.label9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label9.Location = new System.Drawing.Point(719, 361);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(824, 27);
			this.label9.TabIndex = 69;
			this.label9.Text = "동기화를 초기화는 동기화시에 재전송할지 여부를 초기화하는 것으로, 자료 자체가 초기화되거나 삭제되는 것은 아닙니다.";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label9.Visible = false;
			this.label9.VisibleChanged += new System.EventHandler(this.label6_VisibleChanged);
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.White;
			this.label10.Location = new System.Drawing.Point(627, 256);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(676, 27);
			this.label10.TabIndex = 70;
			this.label10.Text = "PC 유리트와 동기화 서버에 등록된 모든 자료들의 동기화 설정을 초기화하여 아이폰에서 다시 내려 받습니다. 초기화 후 아이폰 유리트를 재실행하시면 동기화 서버를 통해 자료들을 모두 내려받을 수 있습니다.";
			this.label10.Visible = false;
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Gainsboro;
			this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label5.Location = new System.Drawing.Point(5, 404);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(823, 146);
			this.label5.TabIndex = 71;
			this.label5.Text = "초기화는 즉시 되며, 재동기화를 위한 자료 전송은 재실행/종료시 됩니다. 이때 자료의 양에 따라 시간이 몇 초에서 몇 분이 걸릴 수 있습니다.";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelDeleteServerPC
			// 
			this.labelDeleteServerPC.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDeleteServerPC.Image = ((System.Drawing.Image)(resources.GetObject("labelDeleteServerPC.Image")));
			this.labelDeleteServerPC.Location = new System.Drawing.Point(742, 406);
			this.labelDeleteServerPC.Name = "labelDeleteServerPC";
			this.labelDeleteServerPC.Size = new System.Drawing.Size(350, 20);
			this.labelDeleteServerPC.TabIndex = 72;
			this.labelDeleteServerPC.Text = "동기화 서버의 자료 삭제";
			this.labelDeleteServerPC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDeleteServerPC.Visible = false;
			this.labelDeleteServerPC.Click += new System.EventHandler(this.labelDeleteServerPC_Click);
			this.labelDeleteServerPC.VisibleChanged += new System.EventHandler(this.label6_VisibleChanged);
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.White;
			this.label12.Location = new System.Drawing.Point(760, 443);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(709, 22);
			this.label12.TabIndex = 74;
			this.label12.Text = "동기화 서버의 모든 자료들을 삭제합니다. 분류 항목까지 모두 다 삭제됩니다.";
			this.label12.Visible = false;
			this.label12.VisibleChanged += new System.EventHandler(this.label6_VisibleChanged);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(31, 399);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(709, 22);
			this.label2.TabIndex = 75;
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.White;
			this.label6.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label6.ForeColor = System.Drawing.Color.OrangeRed;
			this.label6.Location = new System.Drawing.Point(759, 467);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(738, 30);
			this.label6.TabIndex = 76;
			this.label6.Text = "동기화 서버의 분류 항목까지 모두 삭제합니다. 삭제 후 재 동기화 시에는 상단의 [PC 유리 자료를 모두 아이폰으로 전체 재전송] 버튼을 클릭해주십시오.";
			this.label6.Visible = false;
			this.label6.VisibleChanged += new System.EventHandler(this.label6_VisibleChanged);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.White;
			this.label7.Location = new System.Drawing.Point(45, 140);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(776, 13);
			this.label7.TabIndex = 77;
			this.label7.Text = "1) 동기화를 초기화하고 유리트를 종료시 [아이폰 동기화] 를 체크 후 종료하시면 모든 PC 자료를 다시 동기화 서버로 올릴 수 있습니다";
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.White;
			this.label8.Location = new System.Drawing.Point(45, 164);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(758, 20);
			this.label8.TabIndex = 78;
			this.label8.Text = "2) 아이폰에서 [동기화 시작] 을 터치하여 모든 자료를 재동기화할 수 있습니다";
			// 
			// uc_syncManager
			// 
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.labelDeleteServerPC);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.labelResetServerPC);
			this.Controls.Add(this.labelResetServerIPhone);
			this.Controls.Add(this.labelResetPC);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.pictureBoxBG);
			this.Controls.Add(this.label2);
			this.Name = "uc_syncManager";
			this.Size = new System.Drawing.Size(1288, 640);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Resets the server first with "deleteSyncServer", then flags all local rows as not yet
		/// shared. A user answering No, or a server failure, leaves both sides untouched.
		/// </summary>
		private void labelResetPC_Click(object sender, System.EventArgs e)
		{
			if(System.Windows.Forms.MessageBox.Show("PC 의 유리트 가계부 자료들을 재동기화하도록 초기화하시겠습니까 ?\r\n\r\nPC 유리트의 모든 자료들을 동기화 서버에 올려서 다시 아이폰으로 전송합니다.\r\n\r\n아이폰에서 유리트 앱을 재설치한 경우에 권장되는 방식으로, 이미 아이폰에 자료가 있는데 초기화 후 다시 전송하시면 아이폰에 중복 등록되므로 아이폰에서 유리트앱을 꼭 재설치해야합니다.\r\n\r\n\r\n정말로 PC 의 유리트 가계부 자료들의 동기화 설정을 초기화하시겠습니까 ?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.No) return;

			// If Parent is not a uc_easyNote, this cast throws InvalidCastException. If Parent is
			// null, getA throws NullReferenceException.
			if(!controlSyncServer(((uc_easyNote)this.Parent).getA(), ((uc_easyNote)this.Parent).getB(), "deleteSyncServer"))
			{
				System.Windows.Forms.MessageBox.Show("동기화 서버의 초기화에 문제가 있습니다.\r\n\r\n서버와의 연결이 원활하지 않습니다.\r\n\r\n잠시 후 다시 동기화 관리를 해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			string ls_sql = "";

			// An already open connection is reused rather than reopened, which would throw.
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed) oleDbConnection1.Open();

			// With no WHERE clause, every row of each table gets 'I'. The six statements run one
			// after another on the same open connection.
			ls_sql = " update ";
			ls_sql += "\t\tnoteDetail ";
			ls_sql += "\tset ";
			ls_sql += "\t\tn_share = 'I' ";;
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			ls_sql = " update ";
			ls_sql += "\t\ttreeTable ";
			ls_sql += "\tset ";
			ls_sql += "\t\tn_share = 'I' ";;
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			ls_sql = " update ";
			ls_sql += "\t\tbankTable ";
			ls_sql += "\tset ";
			ls_sql += "\t\tn_share = 'I' ";;
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			ls_sql = " update ";
			ls_sql += "\t\tcardTable ";
			ls_sql += "\tset ";
			ls_sql += "\t\tn_share = 'I' ";;
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			ls_sql = " update ";
			ls_sql += "\t\tfixedOutput ";
			ls_sql += "\tset ";
			ls_sql += "\t\tn_share = 'I' ";;
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			ls_sql = " update ";
			ls_sql += "\t\tbankDetail ";
			ls_sql += "\tset ";
			ls_sql += "\t\tn_share = 'I' ";;
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();


			// Closed only after all six updates have run.
			oleDbConnection1.Close();
			System.Windows.Forms.MessageBox.Show("PC 의 유리트 가계부 자료들을 재동기화할 수 있도록 초기화하였습니다.\r\n\r\n유리트 가계부를 종료시에 자료가 동기화 서버로 모두 전송되며 자료의 양에 따라 수초에서 수분 정도 걸릴 수 있습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		private void labelResetServerIPhone_Click(object sender, System.EventArgs e)
		{
			if(System.Windows.Forms.MessageBox.Show("아이폰에서 작성 후 동기화 서버로 올려둔 자료들을 초기화하시겠습니까 ?\r\n\r\n초기화 후 PC 유리트를 다시 실행하시면 아이폰을 통해 동기화 서버에 등록된 모든 자료들을 다시 내려받게되며 자료의 양에 따라 수초에서 수분 정도 걸립니다.\r\n\r\n특별한 이유가 없는 한은 권장되지 않는 방식입니다.\r\n\r\n\r\n정말로 동기화 서버에서 아이폰에서 작성한 자료들의 동기화 설정들을 초기화하시겠습니까 ?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.No) return;


			// Sends "IFI" to the server, with no change to the local database.
			if(!controlSyncServer(((uc_easyNote)this.Parent).getA(), ((uc_easyNote)this.Parent).getB(), "IFI"))
			{
				System.Windows.Forms.MessageBox.Show("동기화 서버의 초기화에 문제가 있습니다.\r\n\r\n서버와의 연결이 원활하지 않습니다.\r\n\r\n잠시 후 다시 동기화 관리를 해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			System.Windows.Forms.MessageBox.Show("동기화 서버에서 아이폰에서 작성한 자료들의 동기화 설정을 초기화하였습니다.\r\n\r\nPC 유리트를 다시 실행하시면 아이폰에서 작성한 모든 자료들을 다시 내려받습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Sends "IFP", but labelResetServerPC starts hidden, so this runs only if something makes
		/// it visible.
		/// </summary>
		private void labelResetServerPC_Click(object sender, System.EventArgs e)
		{
			if(System.Windows.Forms.MessageBox.Show("PC 유리트에서 작성 후 동기화 서버로 올려둔 자료들을 초기화하시겠습니까 ?\r\n\r\n초기화 후 아이폰에서 유리트를 다시 실행하시면 PC 에서 동기화 서버로 올려둔 모든 자료들을 다시 내려받게되며 자료의 양에 따라 수초에서 수분 정도 걸립니다.\r\n\r\n특별한 이유가 없는 한은 권장되지 않는 방식입니다.\r\n\r\n\r\n정말로 동기화 서버에 등록된 PC 유리트에서 작성한 자료들의 동기화 설정들을 초기화하시겠습니까 ?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.No) return;


			if(!controlSyncServer(((uc_easyNote)this.Parent).getA(), ((uc_easyNote)this.Parent).getB(), "IFP"))
			{
				System.Windows.Forms.MessageBox.Show("동기화 서버의 초기화에 문제가 있습니다.\r\n\r\n서버와의 연결이 원활하지 않습니다.\r\n\r\n잠시 후 다시 동기화 관리를 해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			System.Windows.Forms.MessageBox.Show("동기화 서버에서 PC 유리트에서 작성한 자료들의 동기화 설정을 초기화하였습니다.\r\n\r\n아이폰에서 유리트를 다시 실행하시면 PC 에서 작성한 모든 자료들을 다시 내려받습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Returns true when posting the form and fetching the response both finish without an
		/// exception. The response body is closed unread. Any exception along the way, from
		/// building the request to reading the response, yields false.
		/// </summary>
		private bool controlSyncServer(string as_id, string as_pw, string as_controlType)
		{
			byte[] buffer;
			StringBuilder a_data = new StringBuilder();
			char[] escapables = new char[]{'?','=','&'};

			try
			{
				System.Net.WebRequest request = System.Net.WebRequest.Create("http://sync.example/mobile/control/c_controlServer.php");
				request.Method = "POST";
				request.ContentType = "application/x-www-form-urlencoded";
				//데이터 POST

				string as_as = "tkdydwkdkdlelsmsData=" + encodeFormValue(as_id) + "&tkdydwkdkaghsmsData=" + encodeFormValue(as_pw) + "&controlType=" + encodeFormValue(as_controlType);
				// Each pass copies the text up to the next '?', '=' or '&', then that delimiter
				// itself, and moves past it. For "a=b&c" the pieces are "a", "=", "b", "&", "c",
				// so a_data ends up equal to as_as.
				int n_current_position = 0;
				int n_idx = 0;
	
				while(n_current_position < as_as.Length) 
				{
					n_idx = as_as.IndexOfAny(escapables, n_current_position);
					if(n_idx == -1) 
					{
						a_data.Append(as_as.Substring(n_current_position, (as_as.Length - n_current_position)));
						break;
					}
					a_data.Append(as_as.Substring(n_current_position, n_idx - n_current_position));
					a_data.Append(as_as.Substring(n_idx, 1));
					n_current_position = n_idx + 1;
				}

				// Encoding.Default is the system code page. The values are already
				// percent-encoded, so the body holds only ASCII characters.
				buffer = System.Text.Encoding.Default.GetBytes(a_data.ToString());
				// ContentLength is set before GetRequestStream and equals the number of bytes
				// written.
				request.ContentLength = buffer.Length;
				System.IO.Stream PostData = request.GetRequestStream();
				PostData.Write(buffer, 0, buffer.Length);
				PostData.Close();

				// GetResponse throws a WebException on error status codes, and the catch turns
				// that into false.
				System.Net.WebResponse response = request.GetResponse();  
				System.IO.Stream resStream = response.GetResponseStream();
				resStream.Close();
				response.Close();
			}
			catch 
			{
				return false;				
			}
			return true;
		}

		/// <summary>
		/// Percent-encodes a form value byte by byte in the system code page. A null value becomes
		/// "". Letters, digits, '-', '_', '.' and '*' are kept as they are. Every other byte
		/// becomes '%' plus two uppercase hex digits. For example, "a b@" becomes "a%20b%40", and a
		/// multi-byte character produces one %XX per byte.
		/// </summary>
		private static string encodeFormValue(string as_value)
		{
			StringBuilder sb = new StringBuilder();
			foreach(byte b in System.Text.Encoding.Default.GetBytes(as_value == null ? "" : as_value))
			{
				char c = (char)b;
				if((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.' || c == '*')
					sb.Append(c);
				else
					sb.Append('%').Append(b.ToString("X2"));
			}
			return sb.ToString();
		}

		/// <summary>
		/// Unlike labelResetPC_Click, this handler shows no confirmation and no success message,
		/// and it leaves the local tables untouched. Its label starts hidden.
		/// </summary>
		private void labelDeleteServerPC_Click(object sender, System.EventArgs e)
		{
			// 모든 자료 동기화 초기화
			if(!controlSyncServer(((uc_easyNote)this.Parent).getA(), ((uc_easyNote)this.Parent).getB(), "deleteSyncServer"))
			{
				System.Windows.Forms.MessageBox.Show("동기화 서버의 초기화에 문제가 있습니다.\r\n\r\n서버와의 연결이 원활하지 않습니다.\r\n\r\n잠시 후 다시 동기화 관리를 해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
		}

		/// <summary>
		/// Attached to VisibleChanged on label6, label9, label12 and labelDeleteServerPC, and does
		/// nothing.
		/// </summary>
		private void label6_VisibleChanged(object sender, System.EventArgs e)
		{
		}


	}
}
