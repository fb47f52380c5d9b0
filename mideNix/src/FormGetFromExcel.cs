/*
 * Opens an Excel workbook through OLE DB and reads the first table its schema lists. It then lets
 * the user map that table's column names onto date, party, memo and one or two amount fields. On
 * load, loadExcel tries up to three connection strings and fills five drop-down boxes with a
 * "[선택안함]" entry followed by each column name. The OK label sets ib_ok only when at least one
 * counted box has a column chosen. The caller then reads checkLoaded and getQuery, which turns the
 * choices into a select list. Both the title label and the form background drag the borderless
 * window using ipt_mousePoint.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using System.Diagnostics;

namespace mideNix
{
	/// <summary>
	/// FormGetFromExcel에 대한 요약 설명입니다.
	/// </summary>
	public class FormGetFromExcel : System.Windows.Forms.Form
	{
		private Sybase.DataWindow.DataWindowControl dw_print;

		/// <summary>
		/// Workbook path set by the constructor and placed in each connection string that loadExcel
		/// tries.
		/// </summary>
		string is_file = "";
		private System.Windows.Forms.PictureBox pictureBoxClose;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// Cursor position inside the pressed control, recorded by the MouseDown handlers and
		/// subtracted by the MouseMove handlers.
		/// </summary>
		private System.Drawing.Point ipt_mousePoint;
		/// <summary>
		/// Becomes true only when labelOK_Click accepts the choices; callers read it through
		/// checkLoaded.
		/// </summary>
		bool ib_ok = false;

		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label labelClose;
		private System.Windows.Forms.Label labelOK;
		private System.Windows.Forms.Label labelCancel;
		private System.Windows.Forms.ComboBox comboBoxDate;
		private System.Windows.Forms.ComboBox comboBoxAcquaintance;
		private System.Windows.Forms.ComboBox comboBoxMemo;
		private System.Windows.Forms.ComboBox comboBoxMoney;
		private System.Windows.Forms.Label labelIncome;
		private System.Windows.Forms.Label labelOutput;
		private System.Windows.Forms.ComboBox comboBoxMoney2;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components;

		public FormGetFromExcel(string as_file)
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			is_file = as_file;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormGetFromExcel));
			this.labelOK = new System.Windows.Forms.Label();
			this.labelCancel = new System.Windows.Forms.Label();
			this.pictureBoxClose = new System.Windows.Forms.PictureBox();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.labelTitle = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.labelIncome = new System.Windows.Forms.Label();
			this.comboBoxDate = new System.Windows.Forms.ComboBox();
			this.comboBoxAcquaintance = new System.Windows.Forms.ComboBox();
			this.comboBoxMemo = new System.Windows.Forms.ComboBox();
			this.comboBoxMoney = new System.Windows.Forms.ComboBox();
			this.labelClose = new System.Windows.Forms.Label();
			this.labelOutput = new System.Windows.Forms.Label();
			this.comboBoxMoney2 = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// labelOK
			// 
			this.labelOK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelOK.Image = ((System.Drawing.Image)(resources.GetObject("labelOK.Image")));
			this.labelOK.Location = new System.Drawing.Point(79, 264);
			this.labelOK.Name = "labelOK";
			this.labelOK.Size = new System.Drawing.Size(76, 20);
			this.labelOK.TabIndex = 130;
			this.labelOK.Text = "확  인";
			this.labelOK.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.labelOK.Click += new System.EventHandler(this.labelOK_Click);
			// 
			// labelCancel
			// 
			this.labelCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelCancel.Image = ((System.Drawing.Image)(resources.GetObject("labelCancel.Image")));
			this.labelCancel.Location = new System.Drawing.Point(158, 264);
			this.labelCancel.Name = "labelCancel";
			this.labelCancel.Size = new System.Drawing.Size(76, 20);
			this.labelCancel.TabIndex = 131;
			this.labelCancel.Text = "취  소";
			this.labelCancel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.labelCancel.Click += new System.EventHandler(this.labelCancel_Click);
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
			// labelTitle
			// 
			this.labelTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelTitle.ForeColor = System.Drawing.Color.White;
			this.labelTitle.Location = new System.Drawing.Point(10, 10);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(506, 23);
			this.labelTitle.TabIndex = 138;
			this.labelTitle.Text = "엑셀의 자료 형식을 일치시켜주십시오";
			this.labelTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelTitle_MouseMove);
			this.labelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelTitle_MouseDown);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(10, 121);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(69, 15);
			this.label1.TabIndex = 139;
			this.label1.Text = "일       자 :";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(10, 148);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(69, 15);
			this.label3.TabIndex = 140;
			this.label3.Text = "거  래  처 :";
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.White;
			this.label4.Location = new System.Drawing.Point(10, 175);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(69, 15);
			this.label4.TabIndex = 141;
			this.label4.Text = "상세 설명 :";
			// 
			// labelIncome
			// 
			this.labelIncome.BackColor = System.Drawing.Color.White;
			this.labelIncome.Location = new System.Drawing.Point(10, 203);
			this.labelIncome.Name = "labelIncome";
			this.labelIncome.Size = new System.Drawing.Size(69, 15);
			this.labelIncome.TabIndex = 142;
			this.labelIncome.Text = "수       입 :";
			// 
			// comboBoxDate
			// 
			this.comboBoxDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDate.Location = new System.Drawing.Point(82, 119);
			this.comboBoxDate.Name = "comboBoxDate";
			this.comboBoxDate.Size = new System.Drawing.Size(142, 20);
			this.comboBoxDate.TabIndex = 143;
			// 
			// comboBoxAcquaintance
			// 
			this.comboBoxAcquaintance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAcquaintance.Location = new System.Drawing.Point(82, 145);
			this.comboBoxAcquaintance.Name = "comboBoxAcquaintance";
			this.comboBoxAcquaintance.Size = new System.Drawing.Size(142, 20);
			this.comboBoxAcquaintance.TabIndex = 144;
			// 
			// comboBoxMemo
			// 
			this.comboBoxMemo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMemo.Location = new System.Drawing.Point(82, 172);
			this.comboBoxMemo.Name = "comboBoxMemo";
			this.comboBoxMemo.Size = new System.Drawing.Size(142, 20);
			this.comboBoxMemo.TabIndex = 145;
			// 
			// comboBoxMoney
			// 
			this.comboBoxMoney.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMoney.Location = new System.Drawing.Point(82, 199);
			this.comboBoxMoney.Name = "comboBoxMoney";
			this.comboBoxMoney.Size = new System.Drawing.Size(142, 20);
			this.comboBoxMoney.TabIndex = 146;
			// 
			// labelClose
			// 
			this.labelClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelClose.Image = ((System.Drawing.Image)(resources.GetObject("labelClose.Image")));
			this.labelClose.Location = new System.Drawing.Point(225, 8);
			this.labelClose.Name = "labelClose";
			this.labelClose.Size = new System.Drawing.Size(13, 13);
			this.labelClose.TabIndex = 147;
			this.labelClose.Click += new System.EventHandler(this.labelClose_Click);
			// 
			// labelOutput
			// 
			this.labelOutput.BackColor = System.Drawing.Color.White;
			this.labelOutput.Location = new System.Drawing.Point(10, 229);
			this.labelOutput.Name = "labelOutput";
			this.labelOutput.Size = new System.Drawing.Size(69, 15);
			this.labelOutput.TabIndex = 148;
			this.labelOutput.Text = "지       출 :";
			// 
			// comboBoxMoney2
			// 
			this.comboBoxMoney2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMoney2.Location = new System.Drawing.Point(82, 225);
			this.comboBoxMoney2.Name = "comboBoxMoney2";
			this.comboBoxMoney2.Size = new System.Drawing.Size(142, 20);
			this.comboBoxMoney2.TabIndex = 149;
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.White;
			this.label6.Location = new System.Drawing.Point(10, 51);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(176, 11);
			this.label6.TabIndex = 150;
			this.label6.Text = "엑셀 파일의 금액 자료 유형 :";
			// 
			// radioButton1
			// 
			this.radioButton1.BackColor = System.Drawing.Color.White;
			this.radioButton1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.radioButton1.Location = new System.Drawing.Point(80, 68);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.TabIndex = 151;
			this.radioButton1.Text = "금액 1 칸";
			this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
			// 
			// radioButton2
			// 
			this.radioButton2.BackColor = System.Drawing.Color.White;
			this.radioButton2.Checked = true;
			this.radioButton2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.radioButton2.Location = new System.Drawing.Point(80, 87);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(153, 24);
			this.radioButton2.TabIndex = 152;
			this.radioButton2.TabStop = true;
			this.radioButton2.Text = "수입, 지출 등 금액 2 칸";
			// 
			// FormGetFromExcel
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(244, 300);
			this.Controls.Add(this.radioButton2);
			this.Controls.Add(this.radioButton1);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.comboBoxMoney2);
			this.Controls.Add(this.labelOutput);
			this.Controls.Add(this.labelClose);
			this.Controls.Add(this.comboBoxMoney);
			this.Controls.Add(this.comboBoxMemo);
			this.Controls.Add(this.comboBoxAcquaintance);
			this.Controls.Add(this.comboBoxDate);
			this.Controls.Add(this.labelIncome);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.pictureBoxClose);
			this.Controls.Add(this.labelCancel);
			this.Controls.Add(this.labelOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormGetFromExcel";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormGetFromExcel";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormGetFromExcel_MouseDown);
			this.Load += new System.EventHandler(this.FormGetFromExcel_Load);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormGetFromExcel_MouseMove);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The boxes are filled here, so they hold column names before the form is first shown.
		/// </summary>
		private void FormGetFromExcel_Load(object sender, System.EventArgs e)
		{
			loadExcel();
		}

		private void loadExcel()
		{
			string sqlText = "";
			string ls_tableName = "";
			bool ib_tableSelected = false;
			string sTable = "";

			// The first attempt uses the Jet provider with HDR=YES, so the first sheet row
			// supplies the column names later put into the boxes.
			oleDbConnection1.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=""" 
				+ is_file 
				+ @""";Extended Properties=""Excel 8.0;HDR=YES""";

			try
			{
				oleDbConnection1.Open();
			}
			catch(Exception ex)
			{
				_ = ex.Message;

				// When Jet cannot open the file, this retries with the ACE 12.0 provider, still as
				// Excel 8.0 but with IMEX=1.
				oleDbConnection1.ConnectionString = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=""" 
					+ is_file 
					+ @""";Extended Properties=""Excel 8.0;HDR=YES;IMEX=1""";

				try
				{
					oleDbConnection1.Open();
				}
				catch(Exception e)
				{
					// An error message containing "외부 테이블 형식" leads to a third try as Excel 12.0
					// Xml. If that also fails, the method returns and the boxes stay empty.
					if(e.Message.IndexOf("외부 테이블 형식") > -1)
					{
						oleDbConnection1.ConnectionString = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=""" 
							+ is_file
							+ @""";Extended Properties=""Excel 12.0 Xml;IMEX=1;HDR=YES;""";

						try
						{
							oleDbConnection1.Open();
						}
						catch(Exception)
						{
							return;
						}
					}
					else if(e.Message.IndexOf("12.0") > -1)
					{
						// An error mentioning 12.0 launches AccessDatabaseEngine.exe from the
						// startup folder, ignoring any launch failure. It then asks the user to
						// load the file again after the update, and returns with the boxes empty.
						oleDbConnection1.Close();
						string path = Application.StartupPath + @"\AccessDatabaseEngine.exe";

						try
						{
							Process.Start(path);
						}
						catch(Exception)
						{
						}

						System.Windows.Forms.MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오."
							, "엑셀 업데이트"
							, System.Windows.Forms.MessageBoxButtons.OK
							, System.Windows.Forms.MessageBoxIcon.Exclamation);

						return;
					}
					else
					{
						return;
					}
				}
			}

			if(!ib_tableSelected)
			{
				// The table name is taken from the first row of the schema's TABLE list.
				ls_tableName = oleDbConnection1.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[]{null, null, null, "TABLE"}).Rows[0]["Table_Name"].ToString();
			}
			else
			{
				ls_tableName = sTable;
			}
			
			// The name is bracketed because Excel sheet names end in a dollar sign and may contain
			// spaces.
			sqlText = " select ";
			sqlText += "\t\t* ";
			sqlText += "\tfrom ";
			sqlText += "\t\t[" + ls_tableName + "] ";

			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sqlText, this.oleDbConnection1);

			DataSet dataSet = new DataSet();

			// The connection is disposed when this block ends, whether Fill succeeds or fails.
			using(this.oleDbConnection1)
			using(OleDbDataAdapter adapter = new OleDbDataAdapter(sqlText, this.oleDbConnection1))
			{
				try
				{
					adapter.Fill(dataSet);
				}
				catch(Exception e)
				{
					// On a failed Fill, the raw error is shown with the query as caption, then a
					// general notice. The method returns with the boxes empty.
					System.Windows.Forms.MessageBox.Show(e.Message, sqlText.ToString());
					System.Windows.Forms.MessageBox.Show("엑셀 파일 형식에 문제가 있습니다.\r\n\r\n고객센터로 문의주십시오."
														, "알림"
														, System.Windows.Forms.MessageBoxButtons.OK
														, System.Windows.Forms.MessageBoxIcon.Exclamation);
					oleDbConnection1.Close();
					return;
				}
			}

			DataTable dataDataTable = dataSet.Tables[0];
			
			try
			{
				this.comboBoxAcquaintance.Items.Clear();
				this.comboBoxDate.Items.Clear();
				this.comboBoxMemo.Items.Clear();
				this.comboBoxMoney.Items.Clear();
				this.comboBoxMoney2.Items.Clear();

				// Index 0 of every box holds "[선택안함]", so a chosen column always has index 1 or
				// more. labelOK_Click and getQuery depend on this.
				this.comboBoxAcquaintance.Items.Add("[선택안함]");
				this.comboBoxDate.Items.Add("[선택안함]");
				this.comboBoxMemo.Items.Add("[선택안함]");
				this.comboBoxMoney.Items.Add("[선택안함]");
				this.comboBoxMoney2.Items.Add("[선택안함]");

				for(int i=0;i<dataDataTable.Columns.Count;i++)
				{
					// Column names are read through Rows[0].Table. A sheet with headers but no
					// data rows therefore throws here, and the catch leaves each box with only its
					// placeholder.
					this.comboBoxAcquaintance.Items.Add(dataDataTable.Rows[0].Table.Columns[i].ColumnName);
					this.comboBoxDate.Items.Add(dataDataTable.Rows[0].Table.Columns[i].ColumnName);
					this.comboBoxMemo.Items.Add(dataDataTable.Rows[0].Table.Columns[i].ColumnName);
					this.comboBoxMoney.Items.Add(dataDataTable.Rows[0].Table.Columns[i].ColumnName);
					this.comboBoxMoney2.Items.Add(dataDataTable.Rows[0].Table.Columns[i].ColumnName);
				}
			}
			catch(Exception e)
			{
				_ = e.Message;
			}

			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			// This is reached only after a successful fill, when each box holds at least its
			// placeholder, so index 0 exists.
			this.comboBoxAcquaintance.SelectedIndex = 0;
			this.comboBoxDate.SelectedIndex = 0;
			this.comboBoxMemo.SelectedIndex = 0;
			this.comboBoxMoney.SelectedIndex = 0;
			this.comboBoxMoney2.SelectedIndex = 0;
		}

		private void pictureBoxClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void FormGetFromExcel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ipt_mousePoint = new Point(e.X, e.Y);
		}

		/// <summary>
		/// While the left button is held, the form's corner goes to the cursor minus the grab
		/// offset. Grabbing at (20, 5) with the cursor at (400, 300) moves it to (380, 295).
		/// </summary>
		private void FormGetFromExcel_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				int ipt_orgX = Control.MousePosition.X - ipt_mousePoint.X;
				int ipt_orgY = Control.MousePosition.Y - ipt_mousePoint.Y;
				this.SetDesktopLocation(ipt_orgX, ipt_orgY);
			}
		}

		private void labelTitle_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ipt_mousePoint = new Point(e.X, e.Y);
		}

		private void labelTitle_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				int ipt_orgX = Control.MousePosition.X - ipt_mousePoint.X;
				int ipt_orgY = Control.MousePosition.Y - ipt_mousePoint.Y;
				this.SetDesktopLocation(ipt_orgX, ipt_orgY);
			}
		}

		private void labelClose_Click(object sender, System.EventArgs e)
		{
			this.ib_ok = false;
			this.Close();
		}

		private void labelCancel_Click(object sender, System.EventArgs e)
		{
			this.ib_ok = false;
			this.Close();
		}

		/// <summary>
		/// Indexes are 0 or more after a load, so the sum is 0 only when every counted box is at
		/// "[선택안함]". Empty boxes give a negative sum. The expense box counts only in two-column mode.
		/// </summary>
		private void labelOK_Click(object sender, System.EventArgs e)
		{
			// In one-amount mode with the date at index 2 and the other boxes at 0, i is 2, so the
			// form closes with ib_ok set.
			int i = this.comboBoxAcquaintance.SelectedIndex + this.comboBoxDate.SelectedIndex + this.comboBoxMemo.SelectedIndex + this.comboBoxMoney.SelectedIndex;

			if(this.radioButton2.Checked)
			{
				i += this.comboBoxMoney2.SelectedIndex;
			}

			if(i <= 0)
			{
				System.Windows.Forms.MessageBox.Show("최소 한개 이상의 영역을 선택해주셔야합니다.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}

			this.ib_ok = true;
			this.Close();
		}

		/// <summary>
		/// Callers check this after the form closes, before using getQuery.
		/// </summary>
		public bool checkLoaded()
		{
			return this.ib_ok;
		}

		/// <summary>
		/// This builds five select items in a fixed order: party, date, memo, income or amount,
		/// expense. Unchosen items, and the empty boxes of a failed load, become ' ' so the count
		/// stays five. With only the party set in two-column mode, the result is
		/// "[거래처], ' ', ' ', ' ', ' ' ".
		/// </summary>
		public string getQuery()
		{
			string s = "";

			// A test of below 1 covers both the placeholder at 0 and no selection at -1.
			if(this.comboBoxAcquaintance.SelectedIndex < 1) s += "' ', ";
			else s += "[" + this.comboBoxAcquaintance.SelectedItem.ToString() + "], ";

			if(this.comboBoxDate.SelectedIndex < 1) s += "' ', ";
			else s += "[" + this.comboBoxDate.SelectedItem.ToString() + "], ";

			if(this.comboBoxMemo.SelectedIndex < 1) s += "' ', ";
			else s += "[" + this.comboBoxMemo.SelectedItem.ToString() + "], ";

			if(this.radioButton2.Checked)
			{
				if(this.comboBoxMoney.SelectedIndex < 1) s += "' ', ";
				else s += "[" + this.comboBoxMoney.SelectedItem.ToString() + "],  ";

				if(this.comboBoxMoney2.SelectedIndex < 1) s += "' ' ";
				else s += "[" + this.comboBoxMoney2.SelectedItem.ToString() + "]  ";
			}
			else
			{
				if(this.comboBoxMoney.SelectedIndex < 1) s += "' ', ";
				else s += "[" + this.comboBoxMoney.SelectedItem.ToString() + "],  ";

				s += "' ' ";
			}

			return s;
		}

		/// <summary>
		/// Both radio buttons sit directly on the form, so checking either one changes radioButton1
		/// and runs this handler. It relabels the amount field and shows or hides the expense box.
		/// </summary>
		private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.radioButton1.Checked)
			{
				this.labelIncome.Text = "금       액 :";
				this.labelOutput.Visible = false;
				this.comboBoxMoney2.Visible = false;
			}
			else
			{
				this.labelIncome.Text = "수       입 :";
				this.labelOutput.Visible = true;
				this.comboBoxMoney2.Visible = true;
			}
		}
	}
}
