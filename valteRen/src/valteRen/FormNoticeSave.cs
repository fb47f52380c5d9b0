/*
 * Shows a borderless save notice that fades out and then returns focus to its parent. Loading the
 * form or calling startTimer starts timer1, and each tick lowers the opacity. When the fade ends,
 * the form hides itself and calls setFocusOnNoteMemo on its parent, which must be a uc_noteInput.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using Sybase.DataWindow;

namespace valteRen
{
	/// <summary>
	/// FormNoticeSave에 대한 요약 설명입니다.
	/// </summary>
	public class FormNoticeSave : System.Windows.Forms.Form
	{
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;

		public FormNoticeSave()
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormNoticeSave));
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(203, 88);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormNoticeSave";
			this.Opacity = 0.9;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "저장 확인";
			this.Load += new System.EventHandler(this.FormNoticeSave_Load);
		}
		#endregion

		private double idb_opacity = 1;

		private void FormNoticeSave_Load(object sender, System.EventArgs e)
		{
			timer1.Start();
		}
		/// <summary>
		/// Resets to full opacity so the notice can fade again after an earlier run.
		/// </summary>
		public void startTimer()
		{
			idb_opacity = 1;
			this.Opacity = 1;
			timer1.Start();
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// From 1, the fade takes eight ticks, from 0.9 down to 0.2, the first value below
			// 0.25.
			idb_opacity = idb_opacity - 0.1;
			this.Opacity = idb_opacity;
			if(idb_opacity < 0.25)
			{
				timer1.Stop();
				this.Hide();
				((uc_noteInput)this.Parent).setFocusOnNoteMemo();
				
			}
		}
	}
}
