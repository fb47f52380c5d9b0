/*
 * Builds a fixed, centered dialog that does not appear in the taskbar and shows step-by-step
 * instructions for mobile sync. The whole client area is one label. There are no buttons, so the
 * window is closed from its title bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lanrerel
{
	/// <summary>
	/// 모바일 동기화 사용법 안내.
	/// </summary>
	public class FormHowToMobile : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelHowTo;

		public FormHowToMobile()
		{
			this.labelHowTo = new System.Windows.Forms.Label();
			// Dock Fill together with the 12-pixel Padding keeps the text 12 pixels from every
			// edge of the 400×200 client area, and the label wraps inside that space.
			this.labelHowTo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelHowTo.Padding = new System.Windows.Forms.Padding(12);
			this.labelHowTo.Text = "모바일 동기화 사용법\r\n\r\n1. 유리트를 종료할 때 나오는 창에서 동기화 방식을 [모바일] 로 선택합니다.\r\n\r\n2. 종료하면 새로 입력, 정정, 삭제한 자료가 서버로 전송됩니다.\r\n\r\n3. 휴대 전화에서 유리트 모바일에 같은 ID 로 로그인하면 전송된 자료를 볼 수 있습니다.";
			this.ClientSize = new System.Drawing.Size(400, 200);
			this.Controls.Add(this.labelHowTo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "모바일 동기화 사용법";
		}
	}
}
