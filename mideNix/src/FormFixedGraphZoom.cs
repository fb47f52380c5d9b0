/*
 * Shows the caller's graph rows in a larger graph DataWindow, inside a borderless, topmost 700 by
 * 410 window centred on its parent. The window closes when the close label is clicked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace mideNix
{
	/// <summary>
	/// FormFixedGraphZoom에 대한 요약 설명입니다.
	/// </summary>
	public class FormFixedGraphZoom : System.Windows.Forms.Form
	{
		private Sybase.DataWindow.DataWindowControl dw_graph;
		private System.Windows.Forms.Label labelClose;
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components;

		public FormFixedGraphZoom() {
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
		}

		/// <summary>
		/// The rows stay with adw_graph. ShareData makes dw_graph display those same rows, so the
		/// library and DataWindow object are assigned first, giving dw_graph an object to share
		/// into.
		/// </summary>
		public FormFixedGraphZoom(Sybase.DataWindow.DataWindowControl adw_graph) {
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			// The library file is looked up next to the running executable, replacing the library
			// path set in InitializeComponent.
			string ls_path = Application.StartupPath;
			dw_graph.LibraryList = ls_path + "\\yuritdw.pbl";
			dw_graph.DataWindowObject = "dw_fixedoutputgraph_large";

			adw_graph.ShareData(dw_graph);
		}

		/// <summary>
		/// 사용되고 있는 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormFixedGraphZoom));
			this.dw_graph = new Sybase.DataWindow.DataWindowControl();
			this.labelClose = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// dw_graph
			// 
			this.dw_graph.DataWindowObject = "dw_fixedoutputgraph_large";
			this.dw_graph.LibraryList = "E:\\Project\\obsatec 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_graph.Location = new System.Drawing.Point(0, 0);
			this.dw_graph.Name = "dw_graph";
			this.dw_graph.Size = new System.Drawing.Size(700, 410);
			this.dw_graph.TabIndex = 0;
			this.dw_graph.Text = "dataWindowControl1";
			// 
			// labelClose
			// 
			this.labelClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelClose.Image = ((System.Drawing.Image)(resources.GetObject("labelClose.Image")));
			this.labelClose.Location = new System.Drawing.Point(647, 384);
			this.labelClose.Name = "labelClose";
			this.labelClose.Size = new System.Drawing.Size(48, 20);
			this.labelClose.TabIndex = 2;
			this.labelClose.Text = "닫기";
			this.labelClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelClose.Click += new System.EventHandler(this.labelClose_Click);
			// 
			// FormFixedGraphZoom
			// 
			this.ClientSize = new System.Drawing.Size(700, 410);
			this.Controls.Add(this.labelClose);
			this.Controls.Add(this.dw_graph);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormFixedGraphZoom";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormFixedGraphZoom";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void labelClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
