/*
 * A borderless form that lists the expense entries recorded for one day and posts them, with a
 * title, a comment and a chosen skin, to a web board. The constructor points a DataWindow at its
 * library and the Jet database file, and every activation of the form reloads the list through
 * loadList. The register button checks the inputs, then registerTodayOutput exports the list as an
 * HTML table, wraps it in skin-specific markup, and requestWeb sends it as a form POST. After a
 * successful post the button caption changes and the next click closes the form.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Net;

namespace mideNix
{
	/// <summary>
	/// FormMiniNoteToday에 대한 요약 설명입니다.
	/// </summary>
	public class FormMiniNoteToday : System.Windows.Forms.Form
	{
		#region  윈도우 디자인 변수 
		/// <summary>
		/// Fills the whole client area at (0,0), so its mouse coordinates are also form
		/// coordinates; the drag handlers rely on this.
		/// </summary>
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBoxClose;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelNotice;
		private Sybase.DataWindow.DataWindowControl dw_list;

		/// <summary>
		/// Expected to be at least eight characters: the first four, next two and next two are
		/// printed as year, month and day, and the whole value is matched against the concatenated
		/// date columns.
		/// </summary>
		private string is_startDate = "";
		/// <summary>
		/// Stays -1 unless set elsewhere; -1 selects the date query in loadList.
		/// </summary>
		private int ii_noteID = -1;
		private string is_userID = "";
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxTitle;
		private System.Windows.Forms.Button buttonRegister;
		private System.Windows.Forms.TextBox textBoxText;
		/// <summary>
		/// Where the pointer was pressed inside pictureBox1, kept so dragging keeps that point
		/// under the cursor.
		/// </summary>
		private System.Drawing.Point ipt_mousePoint;
		private System.Windows.Forms.Label label4;
		#endregion

		#region  데이터 액세스 변수 
		/// <summary>
		/// Holds pairs: the ID as text at even indexes and the name at the following odd index.
		/// </summary>
		private System.Collections.ArrayList ial_bank = new ArrayList();
        /// <summary>
        /// Same ID-then-name pair layout as ial_bank, filled from the card table.
        /// </summary>
        private System.Collections.ArrayList ial_card = new ArrayList();
        private System.Data.OleDb.OleDbConnection oleDbConnection1;
        private System.Data.OleDb.OleDbConnection oleDbConnection2;
        private System.Data.OleDb.OleDbConnection oleDbConnection3;
        private System.Data.OleDb.OleDbCommand oleDbCommand1;
        private System.Data.OleDb.OleDbCommand oleDbCommand2;
        private System.Data.OleDb.OleDbCommand oleDbCommand3;
        private System.Windows.Forms.ComboBox comboBoxSkin;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label labelSkinPreview;
        private System.ComponentModel.IContainer components;
        #endregion

        public FormMiniNoteToday()
		{
			// Windows Form 디자이너 지원에 필요합니다.
			InitializeComponent();
		}

		/// <summary>
		/// as_storageLocation "C" means the database lives in the application's startup folder; any
		/// other value is used as the folder path itself.
		/// </summary>
		public FormMiniNoteToday(string as_storageLocation, string as_start, string as_userID)
		{
			InitializeComponent();
			
			string ls_storageLocation = "";
			string ls_basePath = System.Windows.Forms.Application.StartupPath;
			if(as_storageLocation == "C")
			{
				ls_storageLocation = ls_basePath;
			}
			else
			{
				ls_storageLocation = as_storageLocation;
			}

            // Replaces the designer's library path with the library file in the startup folder.
            this.dw_list.LibraryList = ls_basePath + "\\yuritdw.pbl";
            this.dw_list.SetRedrawOn();
			this.is_startDate = as_start;
			this.is_userID = as_userID;
			// Reassigned after LibraryList so the object is resolved from that library.
			this.dw_list.DataWindowObject = "dw_mininote_today";
			// Raises SelectedIndexChanged, so the preview shows image 0 from the start.
			comboBoxSkin.SelectedIndex = 0;
			
			// All three connections open the same database file in the storage folder; loadList
			// and the other data methods in this form use oleDbConnection1.
			this.oleDbConnection1.ConnectionString= "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_storageLocation + "\\lanrerelData.mdb\";User ID=Admin";
			this.oleDbConnection2.ConnectionString= "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_storageLocation + "\\lanrerelData.mdb\";User ID=Admin";
			this.oleDbConnection3.ConnectionString= "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_storageLocation + "\\lanrerelData.mdb\";User ID=Admin";
			
			int ni_x;
			// Places the form left of and just above the pointer; the left edge is kept at 100 or
			// more, so a pointer at x=400 gives -200, clamped to 100.
			ni_x = System.Windows.Forms.Control.MousePosition.X - 600;
			if(ni_x < 100)
			{
				ni_x = 100;
			}
			this.SetDesktopLocation(ni_x, System.Windows.Forms.Control.MousePosition.Y - 20);
		}

		/// <summary>
		/// 사용중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only managed disposal releases components, which owns imageList1.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormMiniNoteToday));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBoxClose = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxTitle = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.labelNotice = new System.Windows.Forms.Label();
            this.dw_list = new Sybase.DataWindow.DataWindowControl();
            this.buttonRegister = new System.Windows.Forms.Button();
            this.textBoxText = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
            this.oleDbConnection3 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
            this.oleDbCommand3 = new System.Data.OleDb.OleDbCommand();
            this.labelSkinPreview = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.comboBoxSkin = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(548, 555);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            // 
            // pictureBoxClose
            // 
            this.pictureBoxClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxClose.BackgroundImage")));
            this.pictureBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxClose.Location = new System.Drawing.Point(508, 43);
            this.pictureBoxClose.Name = "pictureBoxClose";
            this.pictureBoxClose.Size = new System.Drawing.Size(14, 13);
            this.pictureBoxClose.TabIndex = 20;
            this.pictureBoxClose.TabStop = false;
            this.pictureBoxClose.Click += new System.EventHandler(this.pictureBoxClose_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
            this.label1.Location = new System.Drawing.Point(23, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(407, 23);
            this.label1.TabIndex = 21;
            this.label1.Text = "공개 가계부에 등록하시면 오늘 지출에 대해 한번 더 돌아볼 수 있습니다";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.Location = new System.Drawing.Point(73, 80);
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.Size = new System.Drawing.Size(448, 21);
            this.textBoxTitle.TabIndex = 22;
            this.textBoxTitle.Text = "";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.ForeColor = System.Drawing.Color.DimGray;
            this.label2.Location = new System.Drawing.Point(31, 84);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 15);
            this.label2.TabIndex = 23;
            this.label2.Text = "제목 :";
            // 
            // labelNotice
            // 
            this.labelNotice.BackColor = System.Drawing.Color.Lavender;
            this.labelNotice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelNotice.Location = new System.Drawing.Point(53, 152);
            this.labelNotice.Name = "labelNotice";
            this.labelNotice.Size = new System.Drawing.Size(411, 19);
            this.labelNotice.TabIndex = 25;
            this.labelNotice.Text = "검색된 내용이 없습니다";
            this.labelNotice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelNotice.Visible = false;
            // 
            // dw_list
            // 
            this.dw_list.DataWindowObject = "dw_mininote_today";
            this.dw_list.LibraryList = "E:\\Project\\obsatec 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
            this.dw_list.Location = new System.Drawing.Point(32, 107);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_list.Size = new System.Drawing.Size(489, 247);
            this.dw_list.TabIndex = 24;
            this.dw_list.Text = "dataWindowControl1";
            this.dw_list.Click += new System.EventHandler(this.dw_list_Click);
            // 
            // buttonRegister
            // 
            this.buttonRegister.BackColor = System.Drawing.Color.Lavender;
            this.buttonRegister.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonRegister.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonRegister.Location = new System.Drawing.Point(402, 516);
            this.buttonRegister.Name = "buttonRegister";
            this.buttonRegister.Size = new System.Drawing.Size(116, 22);
            this.buttonRegister.TabIndex = 26;
            this.buttonRegister.Text = "공개 가계부 등록";
            this.buttonRegister.Click += new System.EventHandler(this.buttonRegister_Click);
            // 
            // textBoxText
            // 
            this.textBoxText.Location = new System.Drawing.Point(153, 390);
            this.textBoxText.Multiline = true;
            this.textBoxText.Name = "textBoxText";
            this.textBoxText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxText.Size = new System.Drawing.Size(367, 100);
            this.textBoxText.TabIndex = 27;
            this.textBoxText.Text = "";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.ForeColor = System.Drawing.Color.DimGray;
            this.label3.Location = new System.Drawing.Point(151, 370);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(221, 15);
            this.label3.TabIndex = 28;
            this.label3.Text = "[오늘 지출에 덧붙이는 글]";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
            this.label4.Location = new System.Drawing.Point(29, 521);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(353, 15);
            this.label4.TabIndex = 29;
            this.label4.Text = "[공개 가계부 등록을 클릭하시면 익명으로 자동 등록됩니다.]";
            // 
            // labelSkinPreview
            // 
            this.labelSkinPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSkinPreview.ImageIndex = 0;
            this.labelSkinPreview.ImageList = this.imageList1;
            this.labelSkinPreview.Location = new System.Drawing.Point(32, 390);
            this.labelSkinPreview.Name = "labelSkinPreview";
            this.labelSkinPreview.Size = new System.Drawing.Size(100, 100);
            this.labelSkinPreview.TabIndex = 31;
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(100, 100);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // comboBoxSkin
            // 
            this.comboBoxSkin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.comboBoxSkin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSkin.Items.AddRange(new object[] {
            "푸른 대나무",
            "휴식과 명상",
            "수묵 대나무",
            "향기로운 꽃"});
            this.comboBoxSkin.Location = new System.Drawing.Point(32, 366);
            this.comboBoxSkin.Name = "comboBoxSkin";
            this.comboBoxSkin.Size = new System.Drawing.Size(102, 20);
            this.comboBoxSkin.TabIndex = 32;
            this.comboBoxSkin.SelectedIndexChanged += new System.EventHandler(this.comboBoxSkin_SelectedIndexChanged);
            // 
            // FormMiniNoteToday
            // 
            this.ClientSize = new System.Drawing.Size(548, 546);
            this.Controls.Add(this.comboBoxSkin);
            this.Controls.Add(this.labelSkinPreview);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxText);
            this.Controls.Add(this.textBoxTitle);
            this.Controls.Add(this.buttonRegister);
            this.Controls.Add(this.labelNotice);
            this.Controls.Add(this.dw_list);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBoxClose);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormMiniNoteToday";
            this.ShowInTaskbar = false;
            this.Text = "FormMiniNoteToday";
            this.TransparencyKey = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(128)));
            this.Load += new System.EventHandler(this.FormMiniNoteToday_Load);
            this.Activated += new System.EventHandler(this.FormMiniNoteToday_Activated);
            this.ResumeLayout(false);

        }
		#endregion

		#region  이벤트 처리 
		/// <summary>
		/// Records the press point relative to the form, for example (30,10).
		/// </summary>
		private void pictureBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.ipt_mousePoint = new Point(e.X, e.Y);
		}

		private void pictureBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only a left-button drag moves the form, since it has no title bar to drag.
			if (e.Button == MouseButtons.Left)
			{
				int ni_x, ni_y;
				// 폼 이동
				ni_x = System.Windows.Forms.Control.MousePosition.X - this.ipt_mousePoint.X;
				// Subtracting the press offset keeps the grabbed point under the cursor: with the
				// pointer at screen (500,300) and offset (30,10) the form moves to (470,290).
				ni_y = System.Windows.Forms.Control.MousePosition.Y - this.ipt_mousePoint.Y;

				this.SetDesktopLocation(ni_x, ni_y);
			}
		}

		private void pictureBoxClose_Click(object sender, System.EventArgs e)
		{
			this.Close();	
		}

		private void dw_list_Click(object sender, System.EventArgs e)
		{
		
		}
		#endregion

		#region  데이터 액세스 매서드 
		/// <summary>
		/// Reads every bank row into ial_bank as ID/name pairs, opening oleDbConnection1 if needed
		/// and closing it afterwards.
		/// </summary>
		private void loadBankList()
		{
			if(this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				this.oleDbConnection1.Open();
			}

			string ls_sql = " select ";
			ls_sql = ls_sql + "		bankID, bankName ";
			ls_sql = ls_sql + "	from ";
			ls_sql = ls_sql + "		bankTable ";

			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			OleDbDataReader ldr_thisReader = this.oleDbCommand1.ExecuteReader();
			
			while(ldr_thisReader.Read())
			{
				// The ID is stored as a string so both halves of each pair share one type.
				this.ial_bank.Add(ldr_thisReader.GetInt32(0).ToString());
				this.ial_bank.Add(ldr_thisReader.GetString(1));
			}
			ldr_thisReader.Close();
			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();
		}

		/// <summary>
		/// Like loadBankList, but empties ial_card first, so the list holds a single copy of the
		/// card table after each call.
		/// </summary>
		private void loadCardList()
		{
			if(this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				this.oleDbConnection1.Open();
			}

			string ls_sql = " select ";
			ls_sql = ls_sql + "		cardID, cardMemo ";
			ls_sql = ls_sql + "	from ";
			ls_sql = ls_sql + "		cardTable ";

			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			OleDbDataReader ldr_thisReader = this.oleDbCommand1.ExecuteReader();
			this.ial_card.Clear();
			while(ldr_thisReader.Read())
			{
				this.ial_card.Add(ldr_thisReader.GetInt32(0).ToString());
				this.ial_card.Add(ldr_thisReader.GetString(1));
			}
			ldr_thisReader.Close();
			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();
		}

		/// <summary>
		/// Builds a readable path for a tree node by walking up parent links until a parent of 0,
		/// prepending each name with ⇒, then drops the top-level name.
		/// </summary>
		private string getFullTreePath(int ai_treeID)
		{
			int li_pos;
			string ls_path = "";
			string ls_treeID = ai_treeID.ToString();
			string ls_treeType = "";

			int li_treeID;
			bool lb_sign = false;
			// Remembers whether the connection was closed on entry, so the method opens and closes
			// it only in that case and leaves a caller's open connection as it was.
			if(this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				lb_sign = true;
			}

			if(lb_sign)
			{
				this.oleDbConnection1.Open();
			}			

			li_treeID = System.Convert.ToInt32(ls_treeID);
			ls_path = "";
			while(li_treeID != 0)
			{
				string ls_sql = " select ";
				ls_sql = ls_sql + "		treeParent, treeName, treeType ";
				ls_sql = ls_sql + "	from ";
				ls_sql = ls_sql + "		treeTable ";
				ls_sql = ls_sql + " where ";
				ls_sql = ls_sql + "		treeID = " + li_treeID.ToString();

				this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
				OleDbDataReader ldr_thisReader = this.oleDbCommand1.ExecuteReader();
				
				// A missing node anywhere on the chain discards the partial path and returns the
				// deleted-item message instead.
				if(!ldr_thisReader.HasRows)
				{
					li_treeID = 0;
					ldr_thisReader.Close();
					ls_path = " [삭제된 항목] 항목 정리가 필요합니다!";
					break;
				}

				while(ldr_thisReader.Read())
				{
					// The first name found (the node itself) starts the path; each parent name is
					// then put in front.
					if(ls_path.Trim().Length != 0)
					{
						ls_path = ldr_thisReader.GetString(1) + "⇒" + ls_path;
					}
					else
					{
						ls_path = ldr_thisReader.GetString(1);
					}
					// Moves to the parent; a value of 0 ends the outer loop.
					li_treeID = ldr_thisReader.GetInt32(0);
					ls_treeType = ldr_thisReader.GetString(2);
				}
				ldr_thisReader.Close();
			}

			this.oleDbCommand1.Dispose();
			if(lb_sign)
			{
				this.oleDbConnection1.Close();
			}

			// Removes everything up to and including the first ⇒: "Expense⇒Food⇒Lunch" becomes
			// "Food⇒Lunch". A path with no ⇒, or one starting with ⇒, is returned unchanged.
			li_pos = ls_path.IndexOf("⇒", 0);
			if(li_pos > 0)
			{
				// ⇒ is a single character, so li_pos + 1 is the first character after it.
				ls_path = ls_path.Substring(li_pos + 1, ls_path.Length - li_pos - 1);
			}
			return ls_path;
		}
		#endregion

		#region  폼 활성화 
		/// <summary>
		/// Repeats the constructor's placement once the form is loaded, so it is positioned
		/// relative to the pointer at load time.
		/// </summary>
		private void FormMiniNoteToday_Load(object sender, System.EventArgs e)
		{
			int ni_x;
			ni_x = System.Windows.Forms.Control.MousePosition.X - 600;
			if(ni_x < 100)
			{
				ni_x = 100;
			}
			this.SetDesktopLocation(ni_x, System.Windows.Forms.Control.MousePosition.Y - 20);
			
		}

		/// <summary>
		/// Rebuilds the grid from the database; called on every activation, so it first resets
		/// dw_list to avoid duplicated rows.
		/// </summary>
		private void loadList()
		{
			this.loadBankList();
			this.loadCardList();
			
			this.dw_list.Reset();

			if(this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				this.oleDbConnection1.Open();
			}
			
			// 세부 쿼리문을 수행하는 부분
			string ls_sql = " select ";
			ls_sql = ls_sql + "		noteData.noteDate, noteData.noteDateDay, noteData.noteMemo, noteData.noteValue, noteData.payType, noteData.bankID, noteData.cardID, treeData.treeName ";
			ls_sql = ls_sql + "	from ";
			ls_sql = ls_sql + "		noteDetail noteData, treeTable treeData";
			ls_sql = ls_sql + "	where ";
			ls_sql = ls_sql + "		noteData.nodeID = treeData.treeID ";
			ls_sql = ls_sql + "		and treeData.treeType = '지출' ";
			// The single ? placeholder is bound to is_startDate below; a row matches only when the
			// date and day columns concatenated equal that value.
			ls_sql = ls_sql + "		and noteDate + noteDateDay = ? ";
			ls_sql = ls_sql + " order by ";
			ls_sql = ls_sql + "		noteData.noteDate + noteData.noteDateDay asc ";

			// Captured before the branch because only the date query has a placeholder, and the
			// parameter must be added only for it.
			bool lb_byDate = (this.ii_noteID == -1);
			if(this.ii_noteID != -1)
			{
				// Alternative query: card-paid expense rows whose payID equals the absolute value
				// of ii_noteID, without the date filter.
				ls_sql = " select ";
				ls_sql = ls_sql + "		noteData.noteDate, noteData.noteDateDay, noteData.noteMemo, noteData.noteValue, noteData.payType, noteData.bankID, noteData.cardID ";
				ls_sql = ls_sql + "	from ";
				ls_sql = ls_sql + "		noteDetail noteData, treeTable treeData";
				ls_sql = ls_sql + "	where ";
				ls_sql = ls_sql + "		noteData.nodeID = treeData.treeID ";
				ls_sql = ls_sql + "		and treeData.treeType = '지출' ";
				ls_sql = ls_sql + "		and noteData.cardid > 0 ";
				// The field's sign is flipped in place, so a stored -5 filters on payID 5.
				this.ii_noteID = -this.ii_noteID;
				ls_sql = ls_sql + "		and noteData.payID = " + this.ii_noteID.ToString();
				ls_sql = ls_sql + " order by ";
				ls_sql = ls_sql + "		noteData.noteDate + noteData.noteDateDay asc ";
			}

			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			if(lb_byDate)
			{
				// A null start date is bound as an empty string, which matches no concatenated
				// date.
				this.oleDbCommand1.Parameters.AddWithValue("@startDate", this.is_startDate ?? "");
			}
			OleDbDataReader ldr_thisReader = this.oleDbCommand1.ExecuteReader();

			int ni_j;
			// Redraw stays off while rows are inserted and is turned back on once the reader is
			// exhausted.
			this.dw_list.SetRedrawOff();
			string ls_memo = "";
			string ls_payType = "";
			while(ldr_thisReader.Read())
			{
				// InsertRow(0) appends a new row after the last one and returns its row number.
				ni_j = this.dw_list.InsertRow(0);
				// Angle brackets become square brackets and apostrophes are dropped, so the memo
				// cannot break the HTML exported later.
				ls_memo = ldr_thisReader.GetString(2).Replace("<", "[");
				ls_memo = ls_memo.Replace(">", "]");
				ls_memo = ls_memo.Replace("'", "");

				this.dw_list.SetItemString(ni_j, "treename", ldr_thisReader.GetString(7));
				this.dw_list.SetItemString(ni_j, "notememo", "  " + ls_memo);
				this.dw_list.SetItemDouble(ni_j, "notemoney", (double) ldr_thisReader.GetInt32(3));

				// Codes 0 map to cash, 1–2 to bank account, 3–6 to card; any other code keeps the
				// text of the previous row, or an empty string on the first row.
				int ii_payType = ldr_thisReader.GetInt32(4);
				if(ii_payType == 0)
				{
					ls_payType = "현금";
				}
				else if(ii_payType == 1 || ii_payType == 2)
				{
					ls_payType = "통장";
				}
				else if(ii_payType == 3 || ii_payType == 4 || ii_payType == 5)
				{
					ls_payType = "카드";
				}
				else if(ii_payType == 6)
				{
					ls_payType = "카드";
				}
				this.dw_list.SetItemString(ni_j, "paytype", ls_payType);
			}
			this.dw_list.SetRedrawOn();
			this.dw_list.Refresh();
			
			ldr_thisReader.Close();
			
			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();

			// The "no results" notice is shown when the day has no expense rows.
			if(this.dw_list.RowCount == 0)
			{
				this.labelNotice.Visible = true;
			}
		}
		#endregion

		#region  등록 
		private void buttonRegister_Click(object sender, System.EventArgs e)
		{
			// The button caption doubles as state: after a successful post it reads the closing
			// caption, and the next click just closes the form.
			if(this.buttonRegister.Text == "오늘의 지출 닫기")
			{
				this.Close();
				return;
			}

			if(this.textBoxTitle.Text.Trim() == "" && this.buttonRegister.Text != "오늘의 지출 닫기")
			{
				System.Windows.Forms.MessageBox.Show("제목을 입력해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				this.textBoxTitle.Focus();
				return;
			}
			// Counts the untrimmed length, so leading or trailing spaces count toward the
			// ten-character minimum.
			if(this.textBoxTitle.Text.Length < 10)
			{
				System.Windows.Forms.MessageBox.Show("제목을 10 자 이상으로 입력해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
				return;
			}
			if(this.textBoxText.Text.Trim() == "")
			{
				System.Windows.Forms.MessageBox.Show("덧붙일 내용을 입력해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				this.textBoxText.Focus();
				return;
			}
			// Nothing is posted for a day without expense rows.
			if(this.dw_list.RowCount == 0)
			{
				System.Windows.Forms.MessageBox.Show("공개 가계부에 등록할 내역이 없습니다.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return;
			}

			// The text boxes themselves are rewritten, so the user sees the same bracket and
			// apostrophe substitutions applied to the memo column.
			this.textBoxText.Text = this.textBoxText.Text.Replace("<", "[").Replace(">", "]").Replace("'", "");
			this.textBoxTitle.Text = this.textBoxTitle.Text.Replace("<", "[").Replace(">", "]").Replace("'", "");
			if(this.registerTodayOutput())
				this.buttonRegister.Text = "오늘의 지출 닫기";
		}

		/// <summary>
		/// Returns true only when requestWeb succeeds; any earlier exception, such as a start date
		/// shorter than eight characters, propagates to the caller.
		/// </summary>
		private bool registerTodayOutput()
		{
			string ls_fileName = System.Windows.Forms.Application.StartupPath + "\\tmpData.htm";
			string ls_tmp = "";
			string ls_content ="";
			string ls_parameter = "";
			this.dw_list.AcceptText();
			// Exports the grid as an HTML table into a file in the startup folder, overwriting any
			// previous export; the lines are then read back and rewritten.
			this.dw_list.SaveAs(ls_fileName, Sybase.DataWindow.FileSaveAsType.HTMLTable, false);

			//파일을 연다.
			FileStream fileCookie = new FileStream(ls_fileName, FileMode.OpenOrCreate, FileAccess.Read);
			
			//스트림리더 통하여 리드한다.
			StreamReader strCookie = new StreamReader(fileCookie, System.Text.Encoding.Default);
			// The file is read fully into memory so the stream can be closed before the markup is
			// rebuilt.
			ArrayList ial_file = new ArrayList();
			strCookie.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);

			//커서를 맨 처음으로 옮기고 한 줄씩 읽어 들인다.
			while(strCookie.Peek() > -1) // 내부 리더가 읽어올 데이터를 가지고 있는지 여부 확인 
			{
				// 파일리스트에 한줄씩 저장
				ial_file.Add(strCookie.ReadLine());
			}
			strCookie.Close();
			fileCookie.Close();
			// Appended after the description header to add a thin grey separator row of six cells
			// under the headings.
			string ls_tag = "<TH>상세 설명</TH></TR><TR height = 1 bgcolor='#999999'><td></td><td></td><td></td><td></td><td></td><td></td>";

			// Each skin index (0–3) writes its own opening markup with the formatted date; any
			// other index leaves the prefix empty.
			if(comboBoxSkin.SelectedIndex == 0)
			{
				ls_content = "<table border='0' width='630'><tr><td width='477' valign='top'>";
				ls_content = ls_content + "<p><BR></p><p><b><font color='orange'><span style='font-size:9pt;'>";
				ls_content = ls_content + ". " + this.is_startDate.Substring(0, 4) + " 년 ";
				ls_content = ls_content + this.is_startDate.Substring(4, 2) + " 월 ";
				ls_content = ls_content + this.is_startDate.Substring(6, 2) + " 일의 지출";
				ls_content = ls_content + "</span></font></b><BR><BR></p>";

			}
			else if(comboBoxSkin.SelectedIndex == 1)
			{
				// Skins 1 and 2 share this header and differ only in the footer image.
				ls_content = "<br><ul><b><font color='orange'>";
				ls_content = ls_content + ". " + this.is_startDate.Substring(0, 4) + " 년 ";
				ls_content = ls_content + this.is_startDate.Substring(4, 2) + " 월 ";
				ls_content = ls_content + this.is_startDate.Substring(6, 2) + " 일의 지출";
				ls_content = ls_content + "</font></b><BR><BR>";
			}
			else if(comboBoxSkin.SelectedIndex == 2)
			{
				ls_content = "<br><ul><b><font color='orange'>";
				ls_content = ls_content + ". " + this.is_startDate.Substring(0, 4) + " 년 ";
				ls_content = ls_content + this.is_startDate.Substring(4, 2) + " 월 ";
				ls_content = ls_content + this.is_startDate.Substring(6, 2) + " 일의 지출";
				ls_content = ls_content + "</font></b><BR><BR>";
			}
			else if(comboBoxSkin.SelectedIndex == 3)
			{
				ls_content = "<span style='font-size:9pt;'>'</span><ul>";
				ls_content = ls_content + "<table border='0' width='450'><tr>";
				ls_content = ls_content + "<td width='961' background='http://www.lanrerel.example/openNoteBg/flowerBg1.PNG' style='background-repeat:no-repeat;'>";
				ls_content = ls_content + "<ul><BR><BR><BR><BR><p><b><font color='orange'>";
				ls_content = ls_content + "<span style='font-size:9pt;'>. " + this.is_startDate.Substring(0, 4) + " 년 " + this.is_startDate.Substring(4, 2) + " 월 ";
				ls_content = ls_content + this.is_startDate.Substring(6, 2) + " 일의 지출</span></font></b><span style='font-size:9pt;'><BR><BR></span></p>";

			}

			// Each exported line is patched by literal string replacement; a line with none of
			// these exact fragments passes through unchanged.
			for(int i = 0; i < ial_file.Count; i++)
			{
				ls_tmp = (string) ial_file[i];
				ls_tmp = ls_tmp.Replace("<TH>유형</TH>", "<TH WIDTH=100>유형</TH>");
				ls_tmp = ls_tmp.Replace("<TH>금액</TH>", "<TH align = right>금액</TH>");
				ls_tmp = ls_tmp.Replace("<TH>상세 설명</TH>", ls_tag);
				ls_tmp = ls_tmp.Replace("<TABLE BORDER=1 WIDTH=418>", "<TABLE BORDER=0 cellspacing=0 bordercolordark=black bordercolorlight=black cellpadding=4 width=418>");
				ls_tmp = ls_tmp.Replace("WIDTH=1100", "WIDTH=590");
				ls_tmp = ls_tmp.Replace("WIDTH=0", "WIDTH=76");
				ls_tmp = ls_tmp.Replace("<title></title>", "");
				// Removes the click script the export attaches to a cell.
				ls_tmp = ls_tmp.Replace("onClick=\"{return htmldw.itemClicked(0,-1,'p_1',1);}\"", "");
				ls_tmp = ls_tmp.Replace("<TD WIDTH=22>", "<TD WIDTH=0>");

				ls_content = ls_content + ls_tmp;
			}
			

			// Closes the skin's opening markup and adds the user's comment; the structure here
			// must match the tags opened by the same skin above.
			if(comboBoxSkin.SelectedIndex == 0)
			{
				ls_content = ls_content + "<p><br><b><span style='font-size:9pt;'>. 오늘 지출 이야기</span></b><BR><BR>";
				ls_content = ls_content + this.textBoxText.Text;
				ls_content = ls_content + ".</p></td><td width='477' valign='bottom'>";
				ls_content = ls_content + "<img src='http://www.lanrerel.example/openNoteBg/colorBamboo.PNG' border='0'></td></tr></table>";
			}
			else if(comboBoxSkin.SelectedIndex == 1)
			{
				ls_content = ls_content + "</ul><table border =0 width = 630 cellpadding=6><tr>";
				ls_content = ls_content + "<td width=255 valign = bottom><img src='http://www.lanrerel.example/openNoteBg/girlandcatBg2.PNG'></td>";
				ls_content = ls_content + "<td valign = top>";
				ls_content = ls_content + "<b>. 오늘 지출 이야기</b><BR><BR>";
				ls_content = ls_content + this.textBoxText.Text;
				ls_content = ls_content + "</td></tr></table>";
			}
			else if(comboBoxSkin.SelectedIndex == 2)
			{
				ls_content = ls_content + "</ul><table border =0 width = 630 cellpadding=6><tr>";
				ls_content = ls_content + "<td width=255 valign = bottom><img src='http://www.lanrerel.example/openNoteBg/whiteBlackBamboo.PNG'></td>";
				ls_content = ls_content + "<td valign = top>";
				ls_content = ls_content + "<b>. 오늘 지출 이야기</b><BR><BR>";
				ls_content = ls_content + this.textBoxText.Text;
				ls_content = ls_content + "</td></tr></table>";

			}
			else if(comboBoxSkin.SelectedIndex == 3)
			{
				ls_content = ls_content + " </ul></td></tr><tr><td width='961'><ul><BR><b>";
				ls_content = ls_content + "<span style='font-size:9pt;'>. 오늘 지출 이야기";
				ls_content = ls_content + "</span></b><BR><BR>";
				ls_content = ls_content + this.textBoxText.Text;
				ls_content = ls_content + "</td></tr><tr><td width='961'>";
				ls_content = ls_content + "<img src='http://www.lanrerel.example/openNoteBg/flowerBg2.PNG' border='0'>";
				ls_content = ls_content + "</ul></td></tr></table>";

			}

			// The subject is the typed title after its substitutions, with a fixed prefix.
			string ls_subject = "[오늘] " + this.textBoxTitle.Text;

			// Restores arrow text that came out of the export entity-escaped, so "&lt;-" shows as
			// "<-" and "-&gt;" as "->".
			ls_content = ls_content.Replace("&lt;-", "<-");
			ls_content = ls_content.Replace("-&gt;", "->");
			
			// Field values have %, &, = and + escaped, so those characters in the title, comment
			// or content are not read by the server as separators.
			ls_parameter = "id=pain&user_id=" + encodeFormValue(this.is_userID) + "&listURL=http://lanrerel.example/story/story04.html&";
			// user_id, subject and content come from the user or the export and pass through
			// encodeFormValue; the remaining fields are fixed.
			ls_parameter = ls_parameter + "nickname=obsatec&subject=" + encodeFormValue(ls_subject) + "&";
			ls_parameter = ls_parameter + "no=&sidx=&category=&";
			ls_parameter = ls_parameter + "content=" + encodeFormValue(ls_content);

			if(!requestWeb(ls_parameter)) return false;
			
			// The comment box is replaced with a notice only after the post has succeeded.
			this.textBoxText.Text = ". [공개 가계부 등록] 이야기-> 공개 가계부 게시판을 확인해주십시오.";
			return true;
		}

		/// <summary>
		/// Escapes the four characters that would split or alter form fields; other characters are
		/// left as they are. Null gives an empty string.
		/// </summary>
		private static string encodeFormValue(string as_value)
		{
			if(as_value == null)
			{
				return "";
			}
			// % is escaped first so the later escapes are not encoded twice: "a&b=1%" becomes
			// "a%26b%3D1%25".
			return as_value.Replace("%", "%25").Replace("&", "%26").Replace("=", "%3D").Replace("+", "%2B");
		}

		/// <summary>
		/// Sends the form body by POST and reports the outcome with a message box; returns false on
		/// any exception, after showing a warning.
		/// </summary>
		private bool requestWeb(string as_parameter)
		{
			WebResponse response = null;
			string uri = "http://www.lanrerel.example/reinaboard/write_ok2.php";
			
			char[] tokens = {'?', '=', '&'};
			byte[] postBytes = null;
			int i = 0;
			
			try
			{
				// POST 방식으로 보내는 부분
				WebRequest request = WebRequest.Create(uri);
				request.Method = "POST";
				request.ContentType = "application/x-www-form-urlencoded";
				StringBuilder sb = new StringBuilder();

				if(as_parameter != null)
				{
					// Copies the text piece by piece up to and including each ?, = or &; "a=1&b"
					// is appended as "a", "=", "1", "&", "b", giving the same text.
					while (i < as_parameter.Length) 
					{
						int j = as_parameter.IndexOfAny(tokens, i);
						if (j == -1) 
						{
							sb.Append(as_parameter.Substring(i, as_parameter.Length-i));
							break;
						}
						sb.Append(as_parameter.Substring(i, j-i));sb.Append(as_parameter.Substring(j, 1));  
						i = j + 1;
					}
					// The body is encoded with the system's default ANSI code page, and
					// ContentLength is the byte count, not the character count.
					postBytes = Encoding.Default.GetBytes(sb.ToString());  
					request.ContentLength = postBytes.Length;
					Stream requestStream = request.GetRequestStream();
					requestStream.Write(postBytes, 0, postBytes.Length);
					requestStream.Close();
				}
				else
				{
					// A null parameter sends an empty POST body.
					request.ContentLength = 0;
				}
				// Success means a response arrived; its stream is opened with a reader but the
				// body is not inspected.
				response = request.GetResponse();

				// Stream으로부터 데이터를 읽어들이는 부분
				Stream dataStream = response.GetResponseStream();
				Encoding enc = Encoding.Default;
				StreamReader streamReader = new StreamReader(dataStream, enc);
				
			}
			catch(Exception e)
			{
				string ls_err = e.Message;
				System.Windows.Forms.MessageBox.Show("공개 가계부 등록에 문제가 있습니다.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			finally
			{
				// Runs on both paths, so the response is closed even when a later step throws.
				if (response != null) response.Close();
			}
			// Shown only when the request and response completed without an exception.
			System.Windows.Forms.MessageBox.Show("공개 가계부를 등록하였습니다.\r\n\r\n'이야기' 의 '공개 가계부' 게시판을 확인바랍니다.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
			return true;
		}
		#endregion	

		private void comboBoxSkin_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Combo item indexes line up with imageList1's image indexes, so item n previews image
			// n.
			this.labelSkinPreview.ImageIndex = this.comboBoxSkin.SelectedIndex;
		}

		/// <summary>
		/// Every activation, including returning focus from a message box, reloads the list from
		/// the database.
		/// </summary>
		private void FormMiniNoteToday_Activated(object sender, System.EventArgs e)
		{
			this.loadList();
		}
	}
}
