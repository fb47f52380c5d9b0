using System;
using System.Windows.Forms;

namespace Lanrerel
{
	/// <summary>
	/// 개발용 시험 창 (FormLanrerelSetup.button1_Click 에서만 엽니다).
	/// </summary>
	public class FormTest : System.Windows.Forms.Form
	{
		public FormTest()
		{
			this.ClientSize = new System.Drawing.Size(300, 200);
			this.Text = "FormTest";
		}
	}
}
