/*
 * A borderless, topmost splash form, centered on screen, that shows a status label above a
 * progress bar while something loads. Callers change the label with setTitle, advance the bar with
 * stepProgress and hide the bar with stepDone.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;



namespace Lanrerel
{
	/// <summary>
	/// loginProcess에 대한 요약 설명입니다.
	/// </summary>
	public class FormLoginProcess : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label labelNotice;
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormLoginProcess()
		{
			InitializeComponent();
		}
		#region Windows Form 디자이너에서 생성한 코드 
		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormLoginProcess));
			progressBar1 = new System.Windows.Forms.ProgressBar();
			labelNotice = new System.Windows.Forms.Label();
			this.SuspendLayout();

			progressBar1.Location = new System.Drawing.Point(25, 78);
			progressBar1.Name = "progressBar1";
			progressBar1.Size = new System.Drawing.Size(301, 13);
			progressBar1.TabIndex = 0;

			labelNotice.BackColor = System.Drawing.Color.Transparent;
			labelNotice.Location = new System.Drawing.Point(27, 53);
			labelNotice.Name = "labelNotice";
			labelNotice.Size = new System.Drawing.Size(298, 17);
			labelNotice.TabIndex = 1;
			labelNotice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			this.BackColor = System.Drawing.Color.AntiqueWhite;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(350, 134);
			this.Controls.Add(this.labelNotice);
			this.Controls.Add(this.progressBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormLoginProcess";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "유리트를 로딩중입니다";
			this.TopMost = true;
			this.ResumeLayout(false);
		}
		#endregion
		public void setWelcomeText(string ls_str) {
		}
		public void stepProgress() {
			// The step size and maximum keep their ProgressBar defaults of 10 and 100, so ten
			// calls fill the bar.
			progressBar1.PerformStep();
		}
		public void setTitle(string as_title) {
			labelNotice.Text = as_title;
			// Refresh repaints the label at once, so the new text shows even while the UI thread
			// is busy with loading work between calls.
			labelNotice.Refresh();
		}
		public void showWelcome() {
		}
		public void stepDone() {
			progressBar1.Visible = false;
		}
	}
}
