/*
 * Shows a borderless dialog for choosing a recurring fixed day and a base date. The caller passes
 * a directory to the constructor, calls setUp to fill the combo boxes, shows the form, then reads
 * getApplied, the two selected indices and getNowDate. On Load the form is placed near the cursor
 * and the base date is set to today as an eight-digit year-month-day string. Clicking the day
 * picture opens a calendar form that can replace that date. Dragging the form's surface moves the
 * window.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace mideNix
{
	public class FormSetFixedDay : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBoxOK;
		private System.Windows.Forms.PictureBox pictureBoxCancel;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.ComboBox comboBox2;
		/// <summary>
		/// Set to true only by the OK picture; it stays false if the form closes any other way.
		/// </summary>
		private bool	ib_return;
		/// <summary>
		/// Cursor position inside the form at the last mouse press, used as the drag offset.
		/// </summary>
		private Point	ipt_mousePoint;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelToday;
		private System.Windows.Forms.PictureBox pictureBoxDay;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelDateType;
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Base date as yyyyMMdd text, filled on Load and replaceable from the calendar.
		/// </summary>
		private string is_today = "";
		/// <summary>
		/// Only used to construct the calendar form.
		/// </summary>
		private string is_storageLocation = "";
		public FormSetFixedDay(string as_dir)
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
			is_storageLocation = as_dir;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormSetFixedDay));
			this.pictureBoxOK = new System.Windows.Forms.PictureBox();
			this.labelDateType = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.pictureBoxDay = new System.Windows.Forms.PictureBox();
			this.labelToday = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBox2 = new System.Windows.Forms.ComboBox();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.pictureBoxCancel = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// pictureBoxOK
			// 
			this.pictureBoxOK.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxOK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxOK.Location = new System.Drawing.Point(156, 98);
			this.pictureBoxOK.Name = "pictureBoxOK";
			this.pictureBoxOK.Size = new System.Drawing.Size(32, 32);
			this.pictureBoxOK.TabIndex = 0;
			this.pictureBoxOK.TabStop = false;
			this.pictureBoxOK.Click += new System.EventHandler(this.pictureBoxOK_Click);
			// 
			// labelDateType
			// 
			this.labelDateType.Location = new System.Drawing.Point(18, 67);
			this.labelDateType.Name = "labelDateType";
			this.labelDateType.Size = new System.Drawing.Size(56, 14);
			this.labelDateType.TabIndex = 8;
			this.labelDateType.Text = "매월";
			this.labelDateType.Click += new System.EventHandler(this.labelDateType_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(185, 38);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(51, 14);
			this.label2.TabIndex = 7;
			this.label2.Text = "로 부터";
			// 
			// pictureBoxDay
			// 
			this.pictureBoxDay.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxDay.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxDay.Location = new System.Drawing.Point(162, 36);
			this.pictureBoxDay.Name = "pictureBoxDay";
			this.pictureBoxDay.Size = new System.Drawing.Size(16, 16);
			this.pictureBoxDay.TabIndex = 6;
			this.pictureBoxDay.TabStop = false;
			this.pictureBoxDay.Click += new System.EventHandler(this.pictureBoxDay_Click);
			// 
			// labelToday
			// 
			this.labelToday.Location = new System.Drawing.Point(82, 37);
			this.labelToday.Name = "labelToday";
			this.labelToday.Size = new System.Drawing.Size(73, 14);
			this.labelToday.TabIndex = 5;
			this.labelToday.Text = "1111/11/11";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(17, 37);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 14);
			this.label1.TabIndex = 4;
			this.label1.Text = "기준날짜";
			// 
			// comboBox2
			// 
			this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox2.Location = new System.Drawing.Point(166, 65);
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.Size = new System.Drawing.Size(56, 20);
			this.comboBox2.TabIndex = 3;
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Location = new System.Drawing.Point(91, 63);
			this.comboBox1.MaxDropDownItems = 20;
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(63, 20);
			this.comboBox1.TabIndex = 2;
			// 
			// pictureBoxCancel
			// 
			this.pictureBoxCancel.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxCancel.Location = new System.Drawing.Point(194, 99);
			this.pictureBoxCancel.Name = "pictureBoxCancel";
			this.pictureBoxCancel.Size = new System.Drawing.Size(32, 32);
			this.pictureBoxCancel.TabIndex = 1;
			this.pictureBoxCancel.TabStop = false;
			this.pictureBoxCancel.Click += new System.EventHandler(this.pictureBoxCancel_Click);
			// 
			// FormSetFixedDay
			// 
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(255, 151);
			this.Controls.Add(this.pictureBoxOK);
			this.Controls.Add(this.pictureBoxCancel);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labelToday);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.labelDateType);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.comboBox2);
			this.Controls.Add(this.pictureBoxDay);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormSetFixedDay";
			this.ShowInTaskbar = false;
			this.Text = "FormSetFixedDay";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormSetFixedDay_MouseDown);
			this.Load += new System.EventHandler(this.FormSetFixedDay_Load);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormSetFixedDay_MouseMove);
			this.ResumeLayout(false);

		}
		#endregion

		private void pictureBoxOK_Click(object sender, System.EventArgs e)
		{
			ib_return = true;
			this.Close();
		}
		public bool getApplied()
		{
			return ib_return;
		}
		public int getComboBox1()
		{
			// Returns -1 when nothing is selected, for example after setUp with type 3 or 4, which
			// adds no items.
			return comboBox1.SelectedIndex;
		}
		public int getCOmboBox2()
		{
			return comboBox2.SelectedIndex;
		}

		private void pictureBoxCancel_Click(object sender, System.EventArgs e)
		{
			ib_return = false;
			this.Close();
		}

		private void FormSetFixedDay_Load(object sender, System.EventArgs e)
		{
			// Opens the form just up and left of the cursor, clamped to the screen. Example:
			// cursor (30, 900), height 151, primary screen height 1080: x becomes -20, raised to
			// 10; y 880 + 151 + 60 = 1091 exceeds 1080, so y becomes 869.
			int li_x = System.Windows.Forms.Control.MousePosition.X - 50;
			int li_y = System.Windows.Forms.Control.MousePosition.Y - 20;
			if(li_x < 10){
				li_x = 10;
			}
			if(li_y + this.Height + 60 > SystemInformation.PrimaryMonitorSize.Height){
				li_y = SystemInformation.PrimaryMonitorSize.Height - this.Height - 60;
			}
			SetDesktopLocation(li_x, li_y);
			is_today = System.DateTime.Now.Year.ToString();
			// Pads month and day to two digits so the Substring split below works; month 3 becomes
			// "03".
			if(System.DateTime.Now.Month > 9){
				is_today += System.DateTime.Now.Month.ToString();
			}
			else{
				is_today += "0" + System.DateTime.Now.Month.ToString();
			}
			if(System.DateTime.Now.Day > 9){
				is_today += System.DateTime.Now.Day.ToString();
			}
			else{
				is_today += "0" + System.DateTime.Now.Day.ToString();
			}
			labelToday.Text = is_today.Substring(0, 4) + "/" + is_today.Substring(4, 2) + "/" + is_today.Substring(6, 2);
		}
		/// <summary>
		/// Fills the combo boxes for the given type and selects the given indices, which must be in
		/// range or setting SelectedIndex throws. Type 0 accepts 0–11 and 0–30; types 1 and 5
		/// accept 0–31, where 31 is the month-end item; type 2 accepts 0–6. Types 3 and 4 ignore
		/// both values. Any other type changes nothing. Items are appended, so calling it twice
		/// duplicates them.
		/// </summary>
		public void setUp(int ai_dateType, int ai_data1, int ai_data2)
		{
			int i;
			int j = 1;
			if(ai_dateType == 0){//매년
				labelDateType.Text = "매년";
				for(i = 0; i < 12; i++){
					j = i + 1;
					comboBox1.Items.Add(j.ToString() + " 월");
				}
				j = 1;
				for(i = 0; i < 31; i++){
					j = i + 1;
					comboBox2.Items.Add(j.ToString() + " 일");
				}
				comboBox1.SelectedIndex = ai_data1;
				comboBox2.SelectedIndex = ai_data2;
			}
			else if(ai_dateType == 1 || ai_dateType == 5){//매월, 격월
				if(ai_dateType == 1){
					labelDateType.Text = "매월";
				}
				else{
					labelDateType.Text = "격월";
				}
				comboBox2.Visible = false;
				comboBox1.Items.Add("1 일");
				comboBox1.Items.Add("2 일");
				comboBox1.Items.Add("3 일");
				comboBox1.Items.Add("4 일");
				comboBox1.Items.Add("5 일");
				comboBox1.Items.Add("6 일");
				comboBox1.Items.Add("7 일");
				comboBox1.Items.Add("8 일");
				comboBox1.Items.Add("9 일");
				comboBox1.Items.Add("10 일");
				comboBox1.Items.Add("11 일");
				comboBox1.Items.Add("12 일");
				comboBox1.Items.Add("13 일");
				comboBox1.Items.Add("14 일");
				comboBox1.Items.Add("15 일");
				comboBox1.Items.Add("16 일");
				comboBox1.Items.Add("17 일");
				comboBox1.Items.Add("18 일");
				comboBox1.Items.Add("19 일");
				comboBox1.Items.Add("20 일");
				comboBox1.Items.Add("21 일");
				comboBox1.Items.Add("22 일");
				comboBox1.Items.Add("23 일");
				comboBox1.Items.Add("24 일");
				comboBox1.Items.Add("25 일");
				comboBox1.Items.Add("26 일");
				comboBox1.Items.Add("27 일");
				comboBox1.Items.Add("28 일");
				comboBox1.Items.Add("29 일");
				comboBox1.Items.Add("30 일");
				comboBox1.Items.Add("31 일");
				comboBox1.Items.Add("월말");
				comboBox1.SelectedIndex = ai_data1;
			}
			else if(ai_dateType == 2){//매주
				labelDateType.Text = "매주";
				comboBox2.Visible = false;
				comboBox1.Items.Add("월요일");
				comboBox1.Items.Add("화요일");
				comboBox1.Items.Add("수요일");
				comboBox1.Items.Add("목요일");
				comboBox1.Items.Add("금요일");
				comboBox1.Items.Add("토요일");
				comboBox1.Items.Add("일요일");
				comboBox1.SelectedIndex = ai_data1;
			}
			else if(ai_dateType == 3){
				labelDateType.Text = "분기마다";
				comboBox1.Visible = false;
				comboBox2.Visible = false;
			}
			else if(ai_dateType == 4){
				labelDateType.Text = "격주마다";
				comboBox1.Visible = false;
				comboBox2.Visible = false;
			}
		}
		public string getNowDate()
		{
			return is_today;
		}
		private void pictureBoxDay_Click(object sender, System.EventArgs e)
		{
			Lanrerel.FormCalendar form = new Lanrerel.FormCalendar(is_storageLocation);
			form.ShowDialog();
			// The split assumes the calendar returns the same eight-character year-month-day
			// layout as Load builds.
			if(form.getApplyChecked()){
				is_today = form.getSelectedDateShortForm();
				labelToday.Text = is_today.Substring(0, 4) + "/" + is_today.Substring(4, 2) + "/" + is_today.Substring(6, 2);
			}
		}

		private void labelDateType_Click(object sender, System.EventArgs e)
		{
		
		}

		private void FormSetFixedDay_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ipt_mousePoint = new Point(e.X, e.Y);
		}

		private void FormSetFixedDay_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Places the form so the point pressed stays under the cursor: pressed at (40, 10),
			// cursor at screen (500, 300), the form moves to (460, 290).
			if(e.Button == System.Windows.Forms.MouseButtons.Left){
				int li_x = System.Windows.Forms.Control.MousePosition.X - ipt_mousePoint.X;
				int li_y = System.Windows.Forms.Control.MousePosition.Y - ipt_mousePoint.Y;
				SetDesktopLocation(li_x, li_y);
			}
		}
	}
}
