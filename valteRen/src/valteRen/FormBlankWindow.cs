/*
 * Shows a small, centred, white window that holds only a message label filling it, with no control
 * box and no taskbar button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace valteRen
{
	/// <summary>
	/// 내역을 읽는 동안 띄워두는 "잠시 기다려 주세요" 창.
	/// </summary>
	public class FormBlankWindow : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;

		public FormBlankWindow()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label1.Text = "내역을 읽고 있습니다. 잠시 기다려 주세요.";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(260, 40);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.ControlBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Name = "FormBlankWindow";
		}
	}
}
