/*
 * Shows a plain Windows Forms window that hosts one Sybase DataWindow control, which is built in
 * InitializeComponent.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Sybase.DataWindow;

namespace mideNix
{
	public class Form2 : System.Windows.Forms.Form 
	{
		private Sybase.DataWindow.DataWindowControl dataWindowControl1;
		private System.ComponentModel.Container components = null;

		public Form2()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
		protected override void Dispose( bool disposing )
		{
			// The null check keeps Dispose from throwing when no container was ever assigned;
			// base.Dispose still releases the child controls.
			if( disposing && components != null )
				components.Dispose();

			base.Dispose( disposing );
		}

		/// <summary>
		/// Layout is suspended while the control is set up and added, then resumed with false, so
		/// no immediate layout pass runs.
		/// </summary>
		private void InitializeComponent()
		{			this.dataWindowControl1 = new Sybase.DataWindow.DataWindowControl();
			this.SuspendLayout();
			// 
			// dataWindowControl1
			// 
			this.dataWindowControl1.DataWindowObject = "";
			this.dataWindowControl1.LibraryList = "";
			this.dataWindowControl1.Location = new System.Drawing.Point(64, 32);
			this.dataWindowControl1.Name = "dataWindowControl1";
			this.dataWindowControl1.Size = new System.Drawing.Size(152, 112);
			this.dataWindowControl1.TabIndex = 0;
			this.dataWindowControl1.Text = "dataWindowControl1";
			// 
			// Form2
			// 
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Controls.Add(this.dataWindowControl1);
			this.Name = "Form2";
			this.Text = "Form2";
			this.ResumeLayout(false);

		}

	}

}
