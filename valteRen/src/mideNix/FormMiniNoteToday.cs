/*
 * Shows the expense entries recorded for one day in a local Jet database and posts them, with a
 * title, a note and a chosen skin, as an HTML article to a web board. The constructor points the
 * connections at the data file, places the borderless form near the cursor and calls loadList,
 * which first fills the bank and card id/name lists and then fills dw_list with that day's rows.
 * Clicking the register label validates the inputs, and registerTodayOutput exports dw_list as an
 * HTML table, rewrites it into the skin's layout and hands the form-encoded body to requestWeb. A
 * successful post sets ib_posted, which turns the register label into a close control. The form is
 * moved by dragging its background image or its title labels.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Net;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Sybase.DataWindow;
using System.Diagnostics;
using System.Data.OleDb;

namespace mideNix
{
	/// <summary>
	/// FormMiniNoteToday에 대한 요약 설명입니다.
	/// </summary>
	public class FormMiniNoteToday : System.Windows.Forms.Form
	{
		/// <summary>
		/// Day to list, compared with noteDate + noteDateDay in the query and cut into year, month
		/// and day at offsets 0, 4 and 6 when the post header is built, so it needs at least eight
		/// characters.
		/// </summary>
		private string is_startDate = "";
		/// <summary>
		/// -1 selects the date query in loadList; any other value selects the payID query, with its
		/// sign flipped first.
		/// </summary>
		private int ii_noteID = -1;
		/// <summary>
		/// Sent as the user_id form field, escaped by encodeFormValue.
		/// </summary>
		private string is_userID = "";
		/// <summary>
		/// Result of the last requestWeb call; buttonRegister_Click reads it to switch the label
		/// into a close control.
		/// </summary>
		private bool ib_posted = false;

		/// <summary>
		/// All three connections get the same connection string in the constructor; the list
		/// loaders and loadList work through oleDbConnection1 and close it when done.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Data.OleDb.OleDbConnection oleDbConnection3;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBoxClose;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelNotice;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxTitle;
		private System.Windows.Forms.TextBox textBoxText;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Cursor offset inside the pressed control, saved on mouse down and subtracted from the
		/// screen cursor position while dragging.
		/// </summary>
		private System.Drawing.Point ipt_mousePoint;
		private System.Windows.Forms.Label label5;

		/// <summary>
		/// Flat pairs: each id as a string followed by its name, e.g. ["3", name3, "7", name7];
		/// loadList finds an id with IndexOf and reads the next slot.
		/// </summary>
		private ArrayList ial_bank = new ArrayList();
		/// <summary>
		/// Same id/name pair layout as ial_bank, built from cardTable's cardID and cardMemo;
		/// loadCardList clears it before refilling.
		/// </summary>
		private ArrayList ial_card = new ArrayList();
		/// <summary>
		/// Reassigned by each query method, so it holds only the command of the most recent query.
		/// </summary>
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Data.OleDb.OleDbCommand oleDbCommand2;
		private System.Data.OleDb.OleDbCommand oleDbCommand3;
		private System.Windows.Forms.ComboBox comboBoxSkin;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Label labelSkinPreview;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label labelRegister;
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Designer-only constructor: sets up controls but loads no data and leaves the date and
		/// user empty.
		/// </summary>
		public FormMiniNoteToday()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
		}

		/// <summary>
		/// as_storageLocation "C" means the data file sits in the application folder; any other
		/// value is used as the folder itself. Loading runs at the end of this constructor, so an
		/// unreachable database throws from here.
		/// </summary>
		public FormMiniNoteToday(string as_storageLocation, string as_start, string as_userID)
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			string ls_storageLocation = "";
			string ls_company_in = System.Windows.Forms.Application.StartupPath;

			// 저장 위치
			if	(as_storageLocation == "C")
			{
				ls_storageLocation = ls_company_in;
			}
			else
			{
				ls_storageLocation = as_storageLocation;
			}

			// 부모 윈도우에서 전달된 파라미터 받기
            dw_list.LibraryList = ls_company_in + "\\yuritdw.pbl";
			// Stored before loadList runs, since the query and later the post header read them.
			is_startDate = as_start;
			is_userID = as_userID;

			// The DataWindow object is looked up in the library set just above, which replaces the
			// designer's library path.
			dw_list.DataWindowObject = "dw_mininote_today";
			dw_list.SetRedrawOn();

			// Starts on the first skin; this also fires comboBoxSkin_SelectedIndexChanged so the
			// preview matches.
			comboBoxSkin.SelectedIndex = 0;

			// 데이터 베이스 경로
			oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_storageLocation + "\\lanrerelData.mdb\";User ID=Admin";
			oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_storageLocation + "\\lanrerelData.mdb\";User ID=Admin";
			oleDbConnection3.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_storageLocation + "\\lanrerelData.mdb\";User ID=Admin";

			int ll_xcor		= 0;

			// Places the form 600 pixels left of and 20 above the cursor, with x held at 100 or
			// more: a cursor at x=500 gives -100, raised to 100; at x=900 it gives 300.
			ll_xcor = System.Windows.Forms.Control.MousePosition.X - 600;
			if	(ll_xcor < (int) 100)
			{
				ll_xcor = 100;
			}
	
			SetDesktopLocation(ll_xcor, System.Windows.Forms.Control.MousePosition.Y - 20);
			loadList();
		}

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases the designer container, which holds imageList1, only when called with
			// disposing true, then lets the base form release the rest.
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
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormMiniNoteToday));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBoxClose = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxTitle = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.labelNotice = new System.Windows.Forms.Label();
            this.dw_list = new Sybase.DataWindow.DataWindowControl();
            this.textBoxText = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
            this.oleDbConnection3 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
            this.oleDbCommand3 = new System.Data.OleDb.OleDbCommand();
            this.labelSkinPreview = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.comboBoxSkin = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.labelRegister = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(500, 450);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            // 
            // pictureBoxClose
            // 
            this.pictureBoxClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxClose.BackgroundImage")));
            this.pictureBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxClose.Location = new System.Drawing.Point(480, 7);
            this.pictureBoxClose.Name = "pictureBoxClose";
            this.pictureBoxClose.Size = new System.Drawing.Size(14, 13);
            this.pictureBoxClose.TabIndex = 20;
            this.pictureBoxClose.TabStop = false;
            this.pictureBoxClose.Click += new System.EventHandler(this.pictureBoxClose_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.AliceBlue;
            this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
            this.label1.Location = new System.Drawing.Point(12, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(474, 23);
            this.label1.TabIndex = 21;
            this.label1.Text = "선택된 일자의 가계부를 공개 가계부에 등록하셔서 함께 이야기를 나눌 수 있습니다";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Click += new System.EventHandler(this.label1_Click);
            this.label1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxTitle.Location = new System.Drawing.Point(50, 69);
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.Size = new System.Drawing.Size(438, 21);
            this.textBoxTitle.TabIndex = 22;
            this.textBoxTitle.Text = "";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(240)));
            this.label2.ForeColor = System.Drawing.Color.DimGray;
            this.label2.Location = new System.Drawing.Point(12, 73);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 15);
            this.label2.TabIndex = 23;
            this.label2.Text = "제목";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // labelNotice
            // 
            this.labelNotice.BackColor = System.Drawing.Color.Lavender;
            this.labelNotice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelNotice.Location = new System.Drawing.Point(46, 173);
            this.labelNotice.Name = "labelNotice";
            this.labelNotice.Size = new System.Drawing.Size(411, 19);
            this.labelNotice.TabIndex = 25;
            this.labelNotice.Text = "검색된 내용이 없습니다";
            this.labelNotice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelNotice.Visible = false;
            // 
            // dw_list
            // 
            this.dw_list.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.Lowered;
            this.dw_list.DataWindowObject = "dw_mininote_today";
            this.dw_list.LibraryList = "C:\\Project\\2. Code\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
            this.dw_list.Location = new System.Drawing.Point(13, 95);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_list.Size = new System.Drawing.Size(476, 181);
            this.dw_list.TabIndex = 24;
            this.dw_list.Text = "dataWindowControl1";
            this.dw_list.Click += new System.EventHandler(this.dw_list_Click);
            // 
            // textBoxText
            // 
            this.textBoxText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxText.Location = new System.Drawing.Point(122, 305);
            this.textBoxText.Multiline = true;
            this.textBoxText.Name = "textBoxText";
            this.textBoxText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxText.Size = new System.Drawing.Size(365, 100);
            this.textBoxText.TabIndex = 27;
            this.textBoxText.Text = "";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(240)));
            this.label3.ForeColor = System.Drawing.Color.DimGray;
            this.label3.Location = new System.Drawing.Point(122, 287);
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
            this.label4.Location = new System.Drawing.Point(8, 423);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(371, 12);
            this.label4.TabIndex = 29;
            this.label4.Text = "목록에서 내용 정정이 가능하며 게시판에는 익명으로 등록됩니다.";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(240)));
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.Location = new System.Drawing.Point(1, 62);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(498, 349);
            this.label5.TabIndex = 30;
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label5.Click += new System.EventHandler(this.label5_Click);
            // 
            // labelSkinPreview
            // 
            this.labelSkinPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSkinPreview.ImageIndex = 0;
            this.labelSkinPreview.ImageList = this.imageList1;
            this.labelSkinPreview.Location = new System.Drawing.Point(11, 305);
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
            this.comboBoxSkin.Location = new System.Drawing.Point(11, 282);
            this.comboBoxSkin.Name = "comboBoxSkin";
            this.comboBoxSkin.Size = new System.Drawing.Size(102, 20);
            this.comboBoxSkin.TabIndex = 32;
            this.comboBoxSkin.SelectedIndexChanged += new System.EventHandler(this.comboBoxSkin_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Image = ((System.Drawing.Image)(resources.GetObject("label6.Image")));
            this.label6.Location = new System.Drawing.Point(12, 4);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(127, 23);
            this.label6.TabIndex = 33;
            this.label6.Text = "공개 가계부 등록";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label6.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.label6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            // 
            // labelRegister
            // 
            this.labelRegister.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelRegister.Image = ((System.Drawing.Image)(resources.GetObject("labelRegister.Image")));
            this.labelRegister.Location = new System.Drawing.Point(369, 418);
            this.labelRegister.Name = "labelRegister";
            this.labelRegister.Size = new System.Drawing.Size(120, 20);
            this.labelRegister.TabIndex = 34;
            this.labelRegister.Text = "공개 가계부 등록";
            this.labelRegister.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelRegister.Click += new System.EventHandler(this.buttonRegister_Click);
            // 
            // FormMiniNoteToday
            // 
            this.ClientSize = new System.Drawing.Size(500, 450);
            this.Controls.Add(this.labelRegister);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.comboBoxSkin);
            this.Controls.Add(this.labelSkinPreview);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxText);
            this.Controls.Add(this.textBoxTitle);
            this.Controls.Add(this.labelNotice);
            this.Controls.Add(this.dw_list);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBoxClose);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormMiniNoteToday";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormMiniNoteToday";
            this.TransparencyKey = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(128)));
            this.Load += new System.EventHandler(this.FormMiniNoteToday_Load);
            this.ResumeLayout(false);
        }
		#endregion

		/// <summary>
		/// Remembers where inside the pressed control the button went down; pictureBox1, label1 and
		/// label6 all share this and the move handler.
		/// </summary>
		private void pictureBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ipt_mousePoint = new Point(e.X, e.Y);
		}

		private void pictureBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Moves only while the left button is held: with the press at (30, 10) and the cursor
			// at screen (400, 300), the form goes to (370, 290), keeping that point under the
			// cursor.
			if (e.Button == MouseButtons.Left)
			{
				int x = System.Windows.Forms.Control.MousePosition.X-ipt_mousePoint.X;
				int y = System.Windows.Forms.Control.MousePosition.Y-ipt_mousePoint.Y;
				SetDesktopLocation(x, y);
			}
		}

		private void pictureBoxClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void dw_list_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Appends every bankTable row to ial_bank as an id string and a name, opening
		/// oleDbConnection1 if needed and closing it afterwards.
		/// </summary>
		private void loadBankList()
		{
			if	(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			string ls_SQLQ;

			ls_SQLQ  = " select ";
			ls_SQLQ += "		bankID, bankName ";
			ls_SQLQ += "	from ";
			ls_SQLQ += "		bankTable ";

			oleDbCommand1 = new OleDbCommand(ls_SQLQ, oleDbConnection1);

			// GetInt32 on column 0 and GetString on column 1 expect an integer id and a non-null
			// name; the id is stored as text so loadList can match it with the string form of
			// noteDetail's bankID.
			OleDbDataReader reader = oleDbCommand1.ExecuteReader();

			while(reader.Read())
			{
				ial_bank.Add(reader.GetInt32(0).ToString());
				ial_bank.Add(reader.GetString(1));
			}
			reader.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
		}

		/// <summary>
		/// Refills ial_card from cardTable with the same id/name pair layout, clearing it after the
		/// reader opens but before the first row is read.
		/// </summary>
		private void loadCardList()
		{

			if	(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			string ls_SQLQ;

			ls_SQLQ  = " select ";
			ls_SQLQ += "		cardID, cardMemo ";
			ls_SQLQ += "	from ";
			ls_SQLQ += "		cardTable ";

			oleDbCommand1 = new OleDbCommand(ls_SQLQ, oleDbConnection1);

			OleDbDataReader reader = oleDbCommand1.ExecuteReader();

			ial_card.Clear();

			while(reader.Read())
			{
				ial_card.Add(reader.GetInt32(0).ToString());
				ial_card.Add(reader.GetString(1));
			}
			reader.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
		}

		/// <summary>
		/// Builds a category path by walking treeParent links from ai_treeID up to a parent of 0,
		/// one query per level, prepending each name with ⇒. It opens oleDbConnection1 only if it
		/// was closed and closes it again only in that case, so a caller's open connection stays
		/// open.
		/// </summary>
		private string getFullTreePath(int ai_treeID)
		{
			string ls_SQLQ;
			string ls_fullTreePath = "";
			string ls_getTreeID = ai_treeID.ToString();

			int ii_searchResult = -99;
			int ii_treeID;

			bool ii_resultQuery = false;

			if	(oleDbConnection1.State == ConnectionState.Closed)
			{
				ii_resultQuery = true;
			}

			if	(ii_resultQuery == true)
			{
				oleDbConnection1.Open();
			}

			ii_treeID = System.Convert.ToInt32(ls_getTreeID);
			ls_fullTreePath = "";

			// 재귀쿼리대신 사용
			while (ii_treeID != 0)
			{
				ls_SQLQ = " select ";
				ls_SQLQ += "		treeParent, treeName, treeType ";
				ls_SQLQ += "	from ";
				ls_SQLQ += "		treeTable ";
				ls_SQLQ += " where ";
				ls_SQLQ += "		treeID = " + ii_treeID.ToString();

				oleDbCommand1 = new OleDbCommand(ls_SQLQ, oleDbConnection1);	
				OleDbDataReader reader = oleDbCommand1.ExecuteReader();
					
				// 삭제된 항목이면
				if	(reader.HasRows == false)
				{
					ii_treeID = 0;
					reader.Close();
					ls_fullTreePath = " [삭제된 항목]";
					ls_fullTreePath += " 항목 정리가 필요합니다!";
				}
				else
				{					
					while (reader.Read())
					{
						// Trace for C whose parent is B whose parent A has parent 0: "C", then
						// "B⇒C", then "A⇒B⇒C".
						if	(ls_fullTreePath.Trim().Length > 0)
						{
							ls_fullTreePath = reader.GetString(1) + "⇒" + ls_fullTreePath;
						}
						else
						{
							ls_fullTreePath = reader.GetString(1);
						}

						ii_treeID = reader.GetInt32(0);
						reader.GetString(2);
					}

					reader.Close();
				}				
			}

			oleDbCommand1.Dispose();

			if	(ii_resultQuery == true)
			{
				oleDbConnection1.Close();
			}

			// Drops the top-level name up to and including the first ⇒, so "A⇒B⇒C" returns "B⇒C";
			// a single-level path has no ⇒ and comes back whole.
			ii_searchResult = ls_fullTreePath.IndexOf("⇒",(int) 0);

			if	(ii_searchResult > 0)
			{
				ls_fullTreePath = ls_fullTreePath.Substring(ii_searchResult + 1 , ls_fullTreePath.Length - (ii_searchResult + 1));
			}

			return ls_fullTreePath;
		}

		private void FormMiniNoteToday_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Fills dw_list with the expense rows for is_startDate, mapping each payType code to a
		/// readable source. The bank and card lists must be loaded first because the pay source is
		/// looked up in them; both loaders close the connection, so it is reopened here.
		/// </summary>
		private void loadList()
		{
			int ii_rows = 0;
			int ii_payType = 0;
			int ii_removeIndex = 0;
			
			string ls_SQLQ;
			string ls_payType = "";

			loadBankList();
			loadCardList();

			// Clears rows from any earlier load before inserting.
			dw_list.Reset();

			if	(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			ls_SQLQ  = " select ";
			ls_SQLQ += "		noteData.noteDate, noteData.noteDateDay, noteData.noteMemo, noteData.noteValue, noteData.payType, noteData.bankID, noteData.cardID, treeData.treeName ";
			ls_SQLQ += "	from ";
			ls_SQLQ += "		noteDetail noteData, treeTable treeData";
			ls_SQLQ += "	where ";
			ls_SQLQ += "		noteData.nodeID = treeData.treeID ";
			ls_SQLQ += "		and treeData.treeType = '지출' ";
			// The date and day columns are concatenated and compared with the single ?
			// placeholder, filled positionally from is_startDate below.
			ls_SQLQ += "		and noteDate + noteDateDay = ?";
			ls_SQLQ += " order by ";
			ls_SQLQ += "		noteData.noteDate + noteData.noteDateDay asc ";

			// 인덱스 메모
			if	(ii_noteID != -1)
			{
				ls_SQLQ  = " select ";
				ls_SQLQ += "		noteData.noteDate, noteData.noteDateDay, noteData.noteMemo, noteData.noteValue, noteData.payType, noteData.bankID, noteData.cardID ";
				ls_SQLQ += "	from ";
				ls_SQLQ += "		noteDetail noteData, treeTable treeData";
				ls_SQLQ += "	where ";
				ls_SQLQ += "		noteData.nodeID = treeData.treeID ";
				ls_SQLQ += "		and treeData.treeType = '지출' ";
				ls_SQLQ += "		and noteData.cardid > 0 ";
				ii_noteID = -ii_noteID;
				ls_SQLQ += "		and noteData.payID = " + ii_noteID.ToString();
				ls_SQLQ += " order by ";
				ls_SQLQ += "		noteData.noteDate + noteData.noteDateDay asc ";
			}

			oleDbCommand1 = new OleDbCommand(ls_SQLQ, oleDbConnection1);
			// A parameter is added only when the query has a placeholder; OleDb binds by position,
			// so the @startDate name is only a label. A null date is sent as an empty string.
			if	(ls_SQLQ.IndexOf("?") >= 0)
			{
				oleDbCommand1.Parameters.AddWithValue("@startDate", is_startDate ?? "");
			}

			OleDbDataReader reader = oleDbCommand1.ExecuteReader();

			// Redraw stays off while rows are inserted and is turned back on, with a refresh,
			// after the last one.
			dw_list.SetRedrawOff();
			string ls_dataInHtml = "";

			while(reader.Read())
			{
				// InsertRow(0) appends after the last row and returns the new row number used by
				// the setters below.
				ii_rows = dw_list.InsertRow(0);

				// Angle brackets become square brackets and single quotes are removed, so memo
				// text cannot form tags when the list is later saved as HTML; the two leading
				// spaces indent the memo cell.
				ls_dataInHtml = reader.GetString(2).Replace("<","[");
				ls_dataInHtml = ls_dataInHtml.Replace(">","]");
				ls_dataInHtml = ls_dataInHtml.Replace("'","");

				
				dw_list.SetItemString(ii_rows, "treename", reader.GetString(7));
				dw_list.SetItemString(ii_rows, "notememo", "  " + ls_dataInHtml);
				// noteValue is read as a 32-bit integer and stored as a double in the notemoney
				// column.
				dw_list.SetItemDouble(ii_rows, "notemoney", reader.GetInt32(3));				
				
				ii_payType = reader.GetInt32(4);

				// Code 0 shows a fixed cash label, 1 and 2 show the bank name for bankID, and 3 to
				// 6 show the card memo for cardID; any other code leaves ls_payType as set for the
				// previous row, or empty on the first row. Example: ial_bank ["3", n3, "7", n7]
				// with bankID 7 gives IndexOf 2 and the name at index 3.
				if	(ii_payType == 0)
				{
					ls_payType = "현금";
				}
				else if	(ii_payType == 1 || ii_payType == 2)
				{
					// 입금, 이체
					ii_removeIndex = ial_bank.IndexOf(reader.GetInt32(5).ToString());
					ls_payType = ial_bank[ii_removeIndex+1].ToString();
				}
				else if	(ii_payType == 3 || ii_payType == 4 || ii_payType == 5)
				{
					// 일시불, 할부, 전체할부
					ii_removeIndex = ial_card.IndexOf(reader.GetInt32(6).ToString());
					ls_payType = (string) ial_card[ii_removeIndex+1];
				}
				else if	(ii_payType == 6)
				{
					// 신용카드
					ii_removeIndex = ial_card.IndexOf(reader.GetInt32(6).ToString());
					ls_payType = (string) ial_card[ii_removeIndex+1];
				}

				dw_list.SetItemString(ii_rows, "paytype", ls_payType);
			}
			
			dw_list.SetRedrawOn();
			dw_list.Refresh();

			reader.Close();
			oleDbCommand1.Dispose();

			oleDbConnection1.Close();

			// An empty result shows the notice label; buttonRegister_Click also refuses to post
			// when there are no rows.
			if	(dw_list.RowCount == 0)
			{
				labelNotice.Visible = true;
			}
		}

		/// <summary>
		/// The register label's text doubles as state: once it reads the close text after a
		/// successful post, the next click just closes the form. Otherwise the checks run in order,
		/// and the first failure shows a message and stops.
		/// </summary>
		private void buttonRegister_Click(object sender, System.EventArgs e)
		{
			if	(labelRegister.Text == "공개 가계부 닫기")
			{
				Close();
				return;
			}

			if	(textBoxTitle.Text.Trim() == "" && labelRegister.Text != "공개 가계부 닫기")
			{
				MessageBox.Show("제목을 입력해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				textBoxTitle.Focus();
				return;
			}

			// Length is taken on the untrimmed title, so leading or trailing spaces count toward
			// the 10-character minimum; "  abc" (5) is refused here, while a title of only spaces
			// was already refused above.
			if	(textBoxTitle.Text.Length < 10)
			{
				MessageBox.Show("제목을 10 자 이상으로 입력해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			if	(textBoxText.Text.Trim() == "")
			{
				MessageBox.Show("덧붙일 내용을 입력해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				textBoxText.Focus();
				return;
			}

			if	(dw_list.RowCount == 0)
			{
				MessageBox.Show("공개 가계부에 등록할 내역이 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// The same bracket and quote rewrite as the memo cells, written back into the text
			// boxes before they are read for the post.
			textBoxText.Text = textBoxText.Text.Replace("<","[").Replace(">","]").Replace("'","");
			textBoxTitle.Text = textBoxTitle.Text.Replace("<","[").Replace(">","]").Replace("'","");

			registerTodayOutput();

			// The label changes only after a successful post; on failure it stays a register
			// control so the user can retry.
			if	(ib_posted)
			{
				labelRegister.Text = "공개 가계부 닫기";
			}
		}

		/// <summary>
		/// Turns the current list into an HTML article for the chosen skin and posts it: export
		/// dw_list as an HTML table to a temporary file in the application folder, read it back
		/// line by line, build a skin header, rewrite each exported line, add the skin footer with
		/// the user's note, then form-encode the fields and call requestWeb.
		/// </summary>
		private void registerTodayOutput()
		{
			/****************************************************************
				알뜰 가계부 공개 가계부 등록 (오늘 지출)
			****************************************************************/
			// 임시 사본 파일 경로
			string ls_saveFile = System.Windows.Forms.Application.StartupPath + "\\tmpData.htm";

			// Attributes
			string ls_headerDataNextPage = "";
			string ls_contentsHtmlFormat = "";
			string ls_dwPaint = "";

			// Commits any pending cell edit so corrections made in the list are included in the
			// export.
			dw_list.AcceptText();

			dw_list.SaveAs(ls_saveFile, FileSaveAsType.HTMLTable, false);

			// The file is read with the system default code page and every line is kept; the lines
			// lose their line breaks when concatenated below.
			FileStream f	= new FileStream(ls_saveFile, FileMode.OpenOrCreate, FileAccess.Read);
			StreamReader sr	= new StreamReader(f, System.Text.Encoding.Default);

			ArrayList ial_listdata = new ArrayList();

			sr.BaseStream.Seek(0, SeekOrigin.Begin);

			// with NEXTLINE ... option
			while (sr.Peek() > -1)
			{
				ial_listdata.Add(sr.ReadLine());
			}

			sr.Close();
			f.Close();

			// Replaces the 상세 설명 header cell with itself followed by a one-pixel grey row of six
			// empty cells, drawing a rule under the header.
			string ls_replaceTag	= "<TH>상세 설명</TH></TR><TR height = 1 bgcolor='#999999'><td></td><td></td><td></td><td></td><td></td><td></td>";

			////////////////////////////////////////////////////////
			// 스킨명 : 푸른 대나무
			////////////////////////////////////////////////////////
			if	(comboBoxSkin.SelectedIndex == 0)
			{
				// Each skin's header starts with the day split out of is_startDate in YYYYMMDD
				// layout: characters 0–3 as year, 4–5 as month, 6–7 as day. The combo's four items
				// map to branches 0–3.
				ls_headerDataNextPage =	"<table border='0' width='630'><tr><td width='477' valign='top'>";
				ls_headerDataNextPage += "<p><BR></p><p><b><font color='orange'><span style='font-size:9pt;'>";
				ls_headerDataNextPage += ". " + is_startDate.Substring(0, 4) + " 년 ";
				ls_headerDataNextPage += is_startDate.Substring(4, 2) + " 월 ";
				ls_headerDataNextPage += is_startDate.Substring(6, 2) + " 일의 지출";
				ls_headerDataNextPage += "</span></font></b><BR><BR></p>";
			}
			else if	(comboBoxSkin.SelectedIndex == 1) //스킨명 : 휴식과 명상
			{
				ls_headerDataNextPage =	"<br><ul><b><font color='orange'>";
				ls_headerDataNextPage += ". " + is_startDate.Substring(0, 4) + " 년 ";
				ls_headerDataNextPage += is_startDate.Substring(4, 2) + " 월 ";
				ls_headerDataNextPage += is_startDate.Substring(6, 2) + " 일의 지출";
				ls_headerDataNextPage += "</font></b><BR><BR>";
			}
			else if	(comboBoxSkin.SelectedIndex == 2) //스킨명 : 수묵 대나무
			{
				ls_headerDataNextPage =	"<br><ul><b><font color='orange'>";
				ls_headerDataNextPage += ". " + is_startDate.Substring(0, 4) + " 년 ";
				ls_headerDataNextPage += is_startDate.Substring(4, 2) + " 월 ";
				ls_headerDataNextPage += is_startDate.Substring(6, 2) + " 일의 지출";
				ls_headerDataNextPage += "</font></b><BR><BR>";
			}
			else if	(comboBoxSkin.SelectedIndex == 3) //스킨명 : 향기로운 꽃
			{
				ls_headerDataNextPage =	"<span style='font-size:9pt;'>'</span><ul>";
				ls_headerDataNextPage += "<table border='0' width='450'><tr>";
				ls_headerDataNextPage += "<td width='961' background='http://www.notes.example/openNoteBg/flowerBg1.PNG' style='background-repeat:no-repeat;'>";
				ls_headerDataNextPage += "<ul><BR><BR><BR><BR><p><b><font color='orange'>";
				ls_headerDataNextPage += "<span style='font-size:9pt;'>. " + is_startDate.Substring(0, 4) + " 년 " + is_startDate.Substring(4, 2) + " 월 " + is_startDate.Substring(6, 2) + " 일의 지출</span></font></b><span style='font-size:9pt;'><BR><BR></span></p>";
			}

			// Each exported line gets fixed string substitutions that widen the table and columns,
			// drop the border and the empty title, and strip the row click handler; text that does
			// not match exactly is left unchanged.
			for (int ii = 0; ii < ial_listdata.Count ; ii++)
			{
				ls_dwPaint = (string) ial_listdata[ii];

				ls_dwPaint = ls_dwPaint.Replace("<TH>유형</TH>", "<TH WIDTH=100>유형</TH>");
				ls_dwPaint = ls_dwPaint.Replace("<TH>금액</TH>", "<TH align = right>금액</TH>");
				ls_dwPaint = ls_dwPaint.Replace("<TH>상세 설명</TH>", ls_replaceTag);
				ls_dwPaint = ls_dwPaint.Replace("<TABLE BORDER=1 WIDTH=418>", "<TABLE BORDER=0 cellspacing=0 bordercolordark=black bordercolorlight=black cellpadding=4 width=418>");
				ls_dwPaint = ls_dwPaint.Replace("WIDTH=1100", "WIDTH=590");
				ls_dwPaint = ls_dwPaint.Replace("WIDTH=0", "WIDTH=76");
				ls_dwPaint = ls_dwPaint.Replace("<title></title>","");
				ls_dwPaint = ls_dwPaint.Replace("onClick=\"{return htmldw.itemClicked(0,-1,'p_1',1);}\"", "");
				ls_dwPaint = ls_dwPaint.Replace("<TD WIDTH=22>", "<TD WIDTH=0>");

				ls_headerDataNextPage += ls_dwPaint;
			}

			ls_contentsHtmlFormat = ls_headerDataNextPage;

			////////////////////////////////////////////////////////
			// 스킨명 : 푸른 대나무
			////////////////////////////////////////////////////////
			if	(comboBoxSkin.SelectedIndex == 0)
			{
				// Footer per skin: the note heading, the user's text and the skin's image, closing
				// the tags the matching header left open.
				ls_contentsHtmlFormat += "<p><br><b><span style='font-size:9pt;'>. 오늘 지출 이야기</span></b><BR><BR>";
				ls_contentsHtmlFormat += textBoxText.Text;
				ls_contentsHtmlFormat += ".</p></td><td width='477' valign='bottom'>";
				ls_contentsHtmlFormat += "<img src='http://www.notes.example/openNoteBg/colorBamboo.PNG' border='0'></td></tr></table>";

			}
			else if	(comboBoxSkin.SelectedIndex == 1) //스킨명 : 휴식과 명상
			{
				ls_contentsHtmlFormat += "</ul><table border =0 width = 630 cellpadding=6><tr>";
				ls_contentsHtmlFormat += "<td width=255 valign = bottom><img src='http://www.notes.example/openNoteBg/girlandcatBg2.PNG'></td>";
				ls_contentsHtmlFormat += "<td valign = top>";
				ls_contentsHtmlFormat += "<b>. 오늘 지출 이야기</b><BR><BR>";
				ls_contentsHtmlFormat += textBoxText.Text;
				ls_contentsHtmlFormat += "</td></tr></table>";
			}
			else if	(comboBoxSkin.SelectedIndex == 2) //스킨명 : 수묵 대나무
			{
				ls_contentsHtmlFormat += "</ul><table border =0 width = 630 cellpadding=6><tr>";
				ls_contentsHtmlFormat += "<td width=255 valign = bottom><img src='http://www.notes.example/openNoteBg/whiteBlackBamboo.PNG'></td>";
				ls_contentsHtmlFormat += "<td valign = top>";
				ls_contentsHtmlFormat += "<b>. 오늘 지출 이야기</b><BR><BR>";						
				ls_contentsHtmlFormat += textBoxText.Text;
				ls_contentsHtmlFormat += "</td></tr></table>";
			}
			else if	(comboBoxSkin.SelectedIndex == 3) //스킨명 : 향기로운 꽃
			{
				ls_contentsHtmlFormat += " </ul></td></tr><tr><td width='961'><ul><BR><b>";
				ls_contentsHtmlFormat += "<span style='font-size:9pt;'>. 오늘 지출 이야기";
				ls_contentsHtmlFormat += "</span></b><BR><BR>";
				ls_contentsHtmlFormat += textBoxText.Text;
				ls_contentsHtmlFormat += "</td></tr><tr><td width='961'>";
				ls_contentsHtmlFormat += "<img src='http://www.notes.example/openNoteBg/flowerBg2.PNG' border='0'>";
				ls_contentsHtmlFormat += "</ul></td></tr></table>";
			}

			string ls_ltTag = "&lt;-";
			string ls_gtTag = "-&gt;";
			string ls_reLtTag = "<-";
			string ls_reGtTag = "->";

			string ls_postingTitle = "[오늘] " + textBoxTitle.Text;

			// Escaped arrow sequences in the assembled HTML are turned back into literal <- and ->
			// before encoding.
			ls_contentsHtmlFormat = ls_contentsHtmlFormat.Replace(ls_ltTag, ls_reLtTag);
			ls_contentsHtmlFormat = ls_contentsHtmlFormat.Replace(ls_gtTag, ls_reGtTag);

			// Field values have %, &, = and + escaped, so those characters inside the title or
			// content are not read by the server as separators.
			string ls_postingContents = "id=pain&user_id=" + encodeFormValue(is_userID) + "&listURL=http://notes.example/story/story04.html&";
			// The nickname is a fixed value rather than user input; no, sidx and category are sent
			// empty.
			ls_postingContents += "nickname=익명&subject=" + encodeFormValue(ls_postingTitle) + "&";
			ls_postingContents += "no=&sidx=&category=&";
			ls_postingContents += "content=" + encodeFormValue(ls_contentsHtmlFormat);

			// requestWeb shows its own success or failure message; only on success is the note box
			// replaced with a pointer to the board.
			ib_posted = requestWeb(ls_postingContents);
			if	(!ib_posted)
			{
				return;
			}

			textBoxText.Text = ". [공개 가계부 등록] 이야기-> 공개 가계부 게시판을 확인해주십시오.";
		}

		/// <summary>
		/// POSTs as_parameter as a form-urlencoded body and returns true once a response arrives.
		/// Any exception while creating the request, writing the body or getting the response shows
		/// a warning and returns false; the finally block closes a response that was received.
		/// </summary>
		private bool requestWeb(string as_parameter)
		{
			string ls_requestAddress = "http://www.notes.example/reinaboard/write_ok2.php";

			WebResponse webResponse = null;

			char[] items = {'?', '=', '&'};

			byte[] data = null;

			int ii_pos = 0;

			try
			{
				WebRequest webRequest = WebRequest.Create(ls_requestAddress);
				webRequest.Method = "POST";
				webRequest.ContentType = "application/x-www-form-urlencoded";

				StringBuilder sb = new StringBuilder();

				if	(as_parameter != null)
				{
					// Copies the text up to and including each '?', '=' or '&' in turn, then the
					// tail after the last one, so sb holds the same characters as as_parameter:
					// "a=b&c" is copied as "a=", "b&" and "c".
					while (ii_pos < as_parameter.Length)
					{
						int ii_index = as_parameter.IndexOfAny(items, ii_pos);
						if (ii_index == -1)
						{
							sb.Append(as_parameter.Substring(ii_pos, as_parameter.Length - ii_pos));
							break;
						}
						sb.Append(as_parameter.Substring(ii_pos, ii_index - ii_pos));
						sb.Append(as_parameter.Substring(ii_index, 1));
						ii_pos = ii_index + 1;
					}
					// Encoded with the system default code page, so non-ASCII field values go as
					// bytes of that code page; ContentLength must be set before the request stream
					// is opened.
					data = System.Text.Encoding.Default.GetBytes(sb.ToString());
					webRequest.ContentLength = data.Length;
					Stream requestStream = webRequest.GetRequestStream();
					requestStream.Write(data, 0, data.Length);
					requestStream.Close();
				}
				else
				{
					// A null body still sends the POST, with zero length.
					webRequest.ContentLength = 0;
				}

				// GetResponse throws a WebException for error statuses such as 404 or 500, which
				// lands in the catch and counts as failure.
				webResponse = webRequest.GetResponse();
				Stream responseStream = webResponse.GetResponseStream();
				Encoding encType = System.Text.Encoding.Default;
				StreamReader reader = new StreamReader(responseStream, encType);
			}
			catch(Exception e )
			{
				string ls_errorMessage = e.Message;
				MessageBox.Show("공개 가계부 등록에 문제가 있습니다." , "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			finally 
			{
				if (webResponse != null) webResponse.Close();
			}
			
			MessageBox.Show("공개 가계부를 등록하였습니다.\r\n\r\n'이야기' 의 '공개 가계부' 게시판을 확인바랍니다." , "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
			return true;
		}

		/// <summary>
		/// Escapes only the characters that would split or alter form fields; '%' goes first so the
		/// escapes added after it are not escaped again. "a+b=c&amp;50%" becomes
		/// "a%2Bb%3Dc%2650%25". Null returns an empty string.
		/// </summary>
		private static string encodeFormValue(string as_value)
		{
			if	(as_value == null)
			{
				return "";
			}
			return as_value.Replace("%", "%25").Replace("&", "%26").Replace("=", "%3D").Replace("+", "%2B");
		}

		/// <summary>
		/// The preview image index follows the skin index, so imageList1's images must be in the
		/// same order as the combo items.
		/// </summary>
		private void comboBoxSkin_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			labelSkinPreview.ImageIndex = comboBoxSkin.SelectedIndex;
		}

		private void label5_Click(object sender, System.EventArgs e)
		{
		
		}

		private void label1_Click(object sender, System.EventArgs e)
		{
		
		}

		private void label2_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
