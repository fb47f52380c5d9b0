/*
 * A borderless, topmost progress bar that advances one unit per stepNext and pumps window messages
 * so it repaints while the caller's loop keeps the UI thread busy.
 */
using System.Drawing;
using System.Windows.Forms;

namespace mideNix
{
	/// <summary>
	/// 오래 걸리는 읽기 동안 보이는 진행 창: Show() → setRange(건수) → stepNext() … → Close()
	/// </summary>
	public class FormLoading : Form
	{
		private ProgressBar progressBar1 = new ProgressBar();

		public FormLoading()
		{
			Label label1 = new Label();
			label1.Text = "자료를 읽고 있습니다...";
			label1.SetBounds(10, 8, 280, 20);
			progressBar1.SetBounds(10, 32, 280, 20);
			progressBar1.Step = 1;
			this.Controls.Add(label1);
			this.Controls.Add(progressBar1);
			this.ClientSize = new Size(300, 62);
			this.FormBorderStyle = FormBorderStyle.None;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ShowInTaskbar = false;
			this.TopMost = true;
		}

		public void setRange(int max)
		{
			progressBar1.Maximum = max;
			progressBar1.Value = 0;
		}

		public void stepNext()
		{
			// Stepping stops at Maximum, so calls beyond the count given to setRange only pump
			// messages.
			if (progressBar1.Value < progressBar1.Maximum) progressBar1.PerformStep();
			Application.DoEvents();
		}
	}
}
