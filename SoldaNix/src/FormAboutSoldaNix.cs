/*
 * Shows a borderless, always-on-top information box centred on its parent, with text labels drawn
 * over a background image. The form has no title bar, so pressing on the form or its title label
 * and dragging with the left button moves it. The small picture in the top-right corner closes the
 * box. Clicking either hand-cursor label, or the sunken panel label behind the text, starts a
 * browser process on one web address.
 */
namespace SoldaNix {
	/// <summary>
	/// Summary description for FormAboutSoldaNix.
	/// </summary>
	public class FormAboutSoldaNix : System.Windows.Forms.Form{
		private System.Windows.Forms.PictureBox pictureBoxClose;
		/// <summary>
		/// Point where the mouse was pressed, in the coordinates of the pressed control. MouseMove
		/// subtracts it from the screen cursor position to place the window.
		/// </summary>
		private System.Drawing.Point ipt_desktopLocation;
		private bool ib_retrieve = true;
		private int ii_c_no;
		private int ii_km;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label7;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormAboutSoldaNix(){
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
			if( disposing )
			{
				if(components != null)
				{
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
		private void InitializeComponent(){
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( FormAboutSoldaNix ) );
			this.pictureBoxClose = new System.Windows.Forms.PictureBox();
			this.labelTitle = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pictureBoxClose
			// 
			this.pictureBoxClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxClose.BackgroundImage")));
			this.pictureBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxClose.Location = new System.Drawing.Point( 217, 7 );
			this.pictureBoxClose.Name = "pictureBoxClose";
			this.pictureBoxClose.Size = new System.Drawing.Size( 14, 13 );
			this.pictureBoxClose.TabIndex = 408;
			this.pictureBoxClose.TabStop = false;
			this.pictureBoxClose.Click += new System.EventHandler( this.pictureBoxClose_Click );
			// 
			// labelTitle
			// 
			this.labelTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelTitle.Location = new System.Drawing.Point( 7, 8 );
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size( 173, 12 );
			this.labelTitle.TabIndex = 409;
			this.labelTitle.Text = "유리트 차계부";
			this.labelTitle.MouseMove += new System.Windows.Forms.MouseEventHandler( this.FormAboutSoldaNix_MouseMove );
			this.labelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler( this.FormAboutSoldaNix_MouseDown );
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Cornsilk;
			this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label1.Font = new System.Drawing.Font( "돋움체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)) );
			this.label1.Location = new System.Drawing.Point( 21, 150 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 173, 12 );
			this.label1.TabIndex = 410;
			this.label1.Text = "제 작 사 : Sample Works";
			this.label1.Click += new System.EventHandler( this.label1_Click );
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Cornsilk;
			this.label2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label2.Font = new System.Drawing.Font( "돋움체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)) );
			this.label2.Location = new System.Drawing.Point( 21, 185 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 173, 12 );
			this.label2.TabIndex = 411;
			this.label2.Text = "홈페이지 : www.sample-works.example";
			this.label2.Click += new System.EventHandler( this.label2_Click );
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Cornsilk;
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label3.Location = new System.Drawing.Point( 7, 33 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 225, 176 );
			this.label3.TabIndex = 412;
			this.label3.Click += new System.EventHandler( this.label3_Click );
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Cornsilk;
			this.label4.Location = new System.Drawing.Point( 21, 49 );
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size( 205, 45 );
			this.label4.TabIndex = 413;
			this.label4.Text = "유리트 차계부는 회원 가입 필요 없이 바로 설치해서 사용하실 수 있는 무료 차계부 프로그램입니다.";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Cornsilk;
			this.label5.Location = new System.Drawing.Point( 21, 98 );
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size( 205, 43 );
			this.label5.TabIndex = 414;
			this.label5.Text = "유리트 차계부는 제작사의 동의없이 상업적인 목적으로 이용될 수 없습니다.";
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Cornsilk;
			this.label7.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.label7.Font = new System.Drawing.Font( "돋움체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)) );
			this.label7.Location = new System.Drawing.Point( 21, 167 );
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size( 173, 12 );
			this.label7.TabIndex = 416;
			this.label7.Text = "이 메 일 : contact@sample-works.example";
			// 
			// FormAboutSoldaNix
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size( 6, 14 );
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size( 239, 217 );
			this.Controls.Add( this.label7 );
			this.Controls.Add( this.label5 );
			this.Controls.Add( this.label4 );
			this.Controls.Add( this.label2 );
			this.Controls.Add( this.label1 );
			this.Controls.Add( this.labelTitle );
			this.Controls.Add( this.pictureBoxClose );
			this.Controls.Add( this.label3 );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormAboutSoldaNix";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormAboutSoldaNix";
			this.TopMost = true;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler( this.FormAboutSoldaNix_MouseDown );
			this.Load += new System.EventHandler( this.FormAboutSoldaNix_Load );
			this.MouseMove += new System.Windows.Forms.MouseEventHandler( this.FormAboutSoldaNix_MouseMove );
			this.ResumeLayout( false );

		}
		#endregion

		private void FormAboutSoldaNix_Load( object sender, System.EventArgs e ){
		}
		
		private void FormAboutSoldaNix_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e ){
			ipt_desktopLocation = new System.Drawing.Point( e.X, e.Y );
		}
		
		/// <summary>
		/// Only a left-button drag moves the form. The new top-left corner is the screen cursor
		/// minus the grab point, so a cursor at (500, 300) and a grab point of (40, 10) put the
		/// form at (460, 290).
		/// </summary>
		private void FormAboutSoldaNix_MouseMove( object sender, System.Windows.Forms.MouseEventArgs e ){
			if( e.Button == System.Windows.Forms.MouseButtons.Left ){
				int li_x, li_y;
				
				System.Drawing.Point mousePosition = System.Windows.Forms.Control.MousePosition;
				li_x = mousePosition.X - this.ipt_desktopLocation.X;
				li_y = System.Windows.Forms.Control.MousePosition.Y - this.ipt_desktopLocation.Y;
				
				this.SetDesktopLocation( li_x, li_y );
			}
		}
		
		private void pictureBoxClose_Click( object sender, System.EventArgs e ){
			this.Close();
		}

		/// <summary>
		/// Each click creates a new Process and starts iexplore with the site address as its
		/// argument. The Process object is neither kept nor waited on.
		/// </summary>
		private void label1_Click( object sender, System.EventArgs e ){
			System.Diagnostics.Process process1 = new System.Diagnostics.Process();
			process1.StartInfo.FileName = "iexplore";
			process1.StartInfo.Arguments = "http://www.sample-works.example";
			process1.StartInfo.CreateNoWindow = true;
			process1.Start();
		}

		private void label2_Click( object sender, System.EventArgs e ){
			System.Diagnostics.Process process2 = new System.Diagnostics.Process();
			process2.StartInfo.FileName = "iexplore";
			process2.StartInfo.Arguments = "http://www.sample-works.example";
			process2.StartInfo.CreateNoWindow = true;
			process2.Start();
		}

		/// <summary>
		/// The sunken panel lies behind the text and covers most of the form, so clicks on empty
		/// panel space open the same address as the two link labels.
		/// </summary>
		private void label3_Click( object sender, System.EventArgs e ){
			System.Diagnostics.Process process3 = new System.Diagnostics.Process();
			process3.StartInfo.FileName = "iexplore";
			process3.StartInfo.Arguments = "http://www.sample-works.example";
			process3.StartInfo.CreateNoWindow = true;
			process3.Start();
		}
	}
}
