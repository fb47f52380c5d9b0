/*
 * A user control that lays out a year and a month combo box, two filter check boxes, two disabled
 * colored buttons and a DataWindow list over a background picture. The constructor only builds
 * these controls.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

namespace mideNix
{
	/// <summary>
	/// uc_budgetExceed에 대한 요약 설명입니다.
	/// </summary>
	public class uc_budgetExceed: System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.CheckBox checkBoxOutput;
		private System.Windows.Forms.CheckBox checkBoxBudget;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Windows.Forms.ComboBox comboBoxMonth;
		private System.Windows.Forms.ComboBox comboBoxYear;
		private System.Windows.Forms.Button buttonData;
		private System.Windows.Forms.Button button1;
		/// <summary>
		/// Bound in InitializeComponent to the DataWindow object "dw_budget_output_compare_graph";
		/// no other code in this class rebinds it or changes its library list.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.PictureBox pictureBoxBg;
		/// <summary> 
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public uc_budgetExceed()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
		}

		/// <summary> 
		/// 사용중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container is disposed only on an explicit Dispose (disposing true). The base
			// call runs in both cases so the control's own resources are released.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 구성 요소 디자이너에서 생성한 코드
		/// <summary> 

		/// 디자이너 지원에 필요한 메서드입니다. 

		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(uc_budgetExceed));
			this.checkBoxOutput = new System.Windows.Forms.CheckBox();
			this.checkBoxBudget = new System.Windows.Forms.CheckBox();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.comboBoxMonth = new System.Windows.Forms.ComboBox();
			this.comboBoxYear = new System.Windows.Forms.ComboBox();
			this.buttonData = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.pictureBoxBg = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// checkBoxOutput
			// 
			this.checkBoxOutput.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxOutput.BackgroundImage")));
			this.checkBoxOutput.Location = new System.Drawing.Point(370, 8);
			this.checkBoxOutput.Name = "checkBoxOutput";
			this.checkBoxOutput.Size = new System.Drawing.Size(161, 27);
			this.checkBoxOutput.TabIndex = 121;
			this.checkBoxOutput.Text = "지출이 없는 항목 미출력";
			// 
			// checkBoxBudget
			// 
			this.checkBoxBudget.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxBudget.BackgroundImage")));
			this.checkBoxBudget.Location = new System.Drawing.Point(198, 8);
			this.checkBoxBudget.Name = "checkBoxBudget";
			this.checkBoxBudget.Size = new System.Drawing.Size(161, 27);
			this.checkBoxBudget.TabIndex = 120;
			this.checkBoxBudget.Text = "예산이 없는 항목 미출력";
			// 
			// comboBoxMonth
			// 
			this.comboBoxMonth.Location = new System.Drawing.Point(101, 11);
			this.comboBoxMonth.Name = "comboBoxMonth";
			this.comboBoxMonth.Size = new System.Drawing.Size(78, 20);
			this.comboBoxMonth.TabIndex = 117;
			this.comboBoxMonth.Text = " 00 월";
			// 
			// comboBoxYear
			// 
			this.comboBoxYear.Items.AddRange(new object[] {
															  "2000 년"});
			this.comboBoxYear.Location = new System.Drawing.Point(18, 11);
			this.comboBoxYear.Name = "comboBoxYear";
			this.comboBoxYear.Size = new System.Drawing.Size(78, 20);
			this.comboBoxYear.TabIndex = 116;
			this.comboBoxYear.Text = "  0000 년";
			// 
			// buttonData
			// 
			this.buttonData.BackColor = System.Drawing.Color.Red;
			this.buttonData.Enabled = false;
			this.buttonData.Location = new System.Drawing.Point(670, 11);
			this.buttonData.Name = "buttonData";
			this.buttonData.Size = new System.Drawing.Size(57, 22);
			this.buttonData.TabIndex = 119;
			this.buttonData.Text = "지출";
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.Color.Lime;
			this.button1.Enabled = false;
			this.button1.Location = new System.Drawing.Point(730, 11);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(57, 22);
			this.button1.TabIndex = 118;
			this.button1.Text = "예산";
			// 
			// dw_list
			// 
			this.dw_list.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
			this.dw_list.DataWindowObject = "dw_budget_output_compare_graph";
			this.dw_list.LibraryList = "C:\\Project\\2. Code\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_list.Location = new System.Drawing.Point(10, 40);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_list.Size = new System.Drawing.Size(801, 499);
			this.dw_list.TabIndex = 114;
			this.dw_list.Text = "dataWindowControl1";
			// 
			// pictureBoxBg
			// 
			this.pictureBoxBg.AccessibleDescription = "";
			this.pictureBoxBg.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxBg.BackgroundImage")));
			this.pictureBoxBg.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxBg.Name = "pictureBoxBg";
			this.pictureBoxBg.Size = new System.Drawing.Size(820, 550);
			this.pictureBoxBg.TabIndex = 115;
			this.pictureBoxBg.TabStop = false;
			// 
			// uc_budgetExceed
			// 
			this.Controls.Add(this.comboBoxMonth);
			this.Controls.Add(this.comboBoxYear);
			this.Controls.Add(this.buttonData);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.dw_list);
			this.Controls.Add(this.checkBoxOutput);
			this.Controls.Add(this.checkBoxBudget);
			this.Controls.Add(this.pictureBoxBg);
			this.Name = "uc_budgetExceed";
			this.Size = new System.Drawing.Size(820, 550);
			this.ResumeLayout(false);

		}
		#endregion

		public void readData()
		{
		
		}
	}
}
