using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace mideNix
{
	/// <summary>
	/// C45_개인설정에서 카드 가계부 날짜타입을 선택하는 창
	/// </summary>
	public class FormSelectCardDate : System.Windows.Forms.Form
	{
		/// <summary>
		/// Only a tab control with no pages is built here, and the form has no member that returns
		/// a chosen value to the caller.
		/// </summary>
		private System.Windows.Forms.TabControl tabControl1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormSelectCardDate() {
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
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
		private void InitializeComponent() {
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Location = new System.Drawing.Point(16, 8);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.TabIndex = 0;
			// 
			// FormSelectCardDate
			// 
			this.ClientSize = new System.Drawing.Size(424, 382);
			this.Controls.Add(this.tabControl1);
			this.Name = "FormSelectCardDate";
			this.Text = "FormSelectCardDate";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
