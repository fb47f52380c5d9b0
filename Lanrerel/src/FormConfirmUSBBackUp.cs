/*
 * Tells the user how the automatic USB backup at shutdown went. The constructor picks one of two
 * messages from its argument, and clicking the bordered OK label closes the fixed, topmost dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lanrerel
{
	/// <summary>
	/// 종료시 USB 백업 결과 안내. 백업한 폴더를 받으면 USB 를 빼도 된다고, "NO" 면 USB 가 없어 백업하지 못했다고 알립니다.
	/// </summary>
	public class FormConfirmUSBBackUp : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.Label labelOK;

		public FormConfirmUSBBackUp(string as_folder)
		{
			InitializeComponent();
			// Only the exact string "NO" selects the failure text. Any other value, even an empty
			// string, is treated as the backup folder and put in front of the success sentence.
			if ( as_folder == "NO" )
			{
				labelMessage.Text = "USB 메모리가 연결되어 있지 않아 USB 자동 백업을 하지 못했습니다.\r\n\r\n다음 종료 때는 USB 를 연결한 후 종료해주십시오.";
			}
			else
			{
				labelMessage.Text = as_folder + " 에 유리트 자료를 백업하였습니다.\r\n\r\nUSB 메모리를 안전하게 제거하신 후 빼주십시오.";
			}
		}

		private void InitializeComponent()
		{
			this.labelMessage = new System.Windows.Forms.Label();
			this.labelOK = new System.Windows.Forms.Label();
			this.labelMessage.Location = new System.Drawing.Point(16, 16);
			this.labelMessage.Size = new System.Drawing.Size(368, 90);
			this.labelOK.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelOK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelOK.Location = new System.Drawing.Point(160, 112);
			this.labelOK.Size = new System.Drawing.Size(80, 24);
			this.labelOK.Text = "확 인";
			this.labelOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelOK.Click += new System.EventHandler(this.labelOK_Click);
			this.ClientSize = new System.Drawing.Size(400, 150);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.labelOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "USB 백업";
			this.TopMost = true;
		}

		private void labelOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
