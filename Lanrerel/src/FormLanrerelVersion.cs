using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.ComponentModel;

namespace Lanrerel {
        public class FormLanrerelVersion : System.Windows.Forms.Form {
                private System.Windows.Forms.Label label1;
                private System.Windows.Forms.Label label2;
                private System.Windows.Forms.Label label3;
                private System.Windows.Forms.Label label4;
                private System.Windows.Forms.PictureBox pictureBoxClose;
                private System.Windows.Forms.Label label5;
                private System.Windows.Forms.PictureBox pictureBox1;
                private System.Windows.Forms.Label label6;

                /// <summary>
                /// Cursor position relative to the form at the last MouseDown on the form's own
                /// surface. Clicks on child labels or pictures do not update it.
                /// </summary>
                private Point		ipt_mousePoint;

                /// <summary>
                /// Required designer variable.
                /// </summary>
                private System.ComponentModel.Container components = null;

                public FormLanrerelVersion() {
                        //
                        // Required for Windows Form Designer support
                        //
                        InitializeComponent();
                }

                /// <summary>
                /// Clean up any resources being used.
                /// </summary>
                protected override void Dispose( bool disposing ) {
                        // Only when disposing is true are the designer components released; the
                        // base form cleanup always runs.
                        if( disposing )	{
                                if (components != null) {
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
                        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormLanrerelVersion));
                        this.label1 = new System.Windows.Forms.Label();
                        this.label2 = new System.Windows.Forms.Label();
                        this.label3 = new System.Windows.Forms.Label();
                        this.label4 = new System.Windows.Forms.Label();
                        this.pictureBoxClose = new System.Windows.Forms.PictureBox();
                        this.label5 = new System.Windows.Forms.Label();
                        this.pictureBox1 = new System.Windows.Forms.PictureBox();
                        this.label6 = new System.Windows.Forms.Label();
                        this.SuspendLayout();
                        // 
                        // label1
                        // 
                        this.label1.BackColor = System.Drawing.Color.Transparent;
                        this.label1.Location = new System.Drawing.Point(16, 133);
                        this.label1.Name = "label1";
                        this.label1.Size = new System.Drawing.Size(240, 26);
                        this.label1.TabIndex = 0;
                        // 
                        // label2
                        // 
                        this.label2.BackColor = System.Drawing.Color.Transparent;
                        this.label2.Font = new System.Drawing.Font("돋움체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
                        this.label2.Location = new System.Drawing.Point(124, 93);
                        this.label2.Name = "label2";
                        this.label2.Size = new System.Drawing.Size(119, 11);
                        this.label2.TabIndex = 1;
                        this.label2.Text = "유리트 버젼 : 6.63";
                        // 
                        // label3
                        // 
                        this.label3.BackColor = System.Drawing.Color.Transparent;
                        this.label3.Font = new System.Drawing.Font("돋움체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
                        this.label3.Location = new System.Drawing.Point(124, 121);
                        this.label3.Name = "label3";
                        this.label3.Size = new System.Drawing.Size(171, 11);
                        this.label3.TabIndex = 2;
                        this.label3.Text = "홈 페 이 지 : www.ledger-home.example";
                        // 
                        // label4
                        // 
                        this.label4.BackColor = System.Drawing.Color.Transparent;
                        this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
                        this.label4.Location = new System.Drawing.Point(10, 165);
                        this.label4.Name = "label4";
                        this.label4.Size = new System.Drawing.Size(311, 14);
                        this.label4.TabIndex = 3;
                        this.label4.Text = "Copyright ⓒ Sample Vendor Inc. All rights reserved. ";
                        this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                        // 
                        // pictureBoxClose
                        // 
                        this.pictureBoxClose.BackColor = System.Drawing.Color.Transparent;
                        this.pictureBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
                        this.pictureBoxClose.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxClose.Image")));
                        this.pictureBoxClose.Location = new System.Drawing.Point(299, 7);
                        this.pictureBoxClose.Name = "pictureBoxClose";
                        this.pictureBoxClose.Size = new System.Drawing.Size(13, 13);
                        this.pictureBoxClose.TabIndex = 127;
                        this.pictureBoxClose.TabStop = false;
                        this.pictureBoxClose.Click += new System.EventHandler(this.pictureBoxClose_Click);
                        // 
                        // label5
                        // 
                        this.label5.BackColor = System.Drawing.Color.Transparent;
                        this.label5.Font = new System.Drawing.Font("돋움체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
                        this.label5.Location = new System.Drawing.Point(108, 158);
                        this.label5.Name = "label5";
                        this.label5.Size = new System.Drawing.Size(216, 11);
                        this.label5.TabIndex = 128;
                        this.label5.Text = "업 데 이 트 : 2010 년 1 월 26 일";
                        this.label5.Visible = false;
                        // 
                        // pictureBox1
                        // 
                        this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
                        this.pictureBox1.Location = new System.Drawing.Point(17, 49);
                        this.pictureBox1.Name = "pictureBox1";
                        this.pictureBox1.Size = new System.Drawing.Size(90, 90);
                        this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                        this.pictureBox1.TabIndex = 129;
                        this.pictureBox1.TabStop = false;
                        // 
                        // label6
                        // 
                        this.label6.BackColor = System.Drawing.Color.Transparent;
                        this.label6.Font = new System.Drawing.Font("돋움체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
                        this.label6.ForeColor = System.Drawing.Color.White;
                        this.label6.Location = new System.Drawing.Point(14, 9);
                        this.label6.Name = "label6";
                        this.label6.Size = new System.Drawing.Size(119, 13);
                        this.label6.TabIndex = 130;
                        this.label6.Text = "유리트 가계부 정보";
                        // 
                        // FormLanrerelVersion
                        // 
                        this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
                        this.ClientSize = new System.Drawing.Size(322, 198);
                        this.Controls.Add(this.label6);
                        this.Controls.Add(this.pictureBox1);
                        this.Controls.Add(this.label5);
                        this.Controls.Add(this.pictureBoxClose);
                        this.Controls.Add(this.label4);
                        this.Controls.Add(this.label3);
                        this.Controls.Add(this.label2);
                        this.Controls.Add(this.label1);
                        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                        this.Name = "FormLanrerelVersion";
                        this.ShowInTaskbar = false;
                        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                        this.Text = "FormLanrerelVersion";
                        this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormLanrerelVersion_MouseDown);
                        this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormLanrerelVersion_MouseMove);
                        this.ResumeLayout(false);

                }
                #endregion

                #region / PictureBox event

                /// <summary>
                /// Acts as the close button, because the form has no title bar.
                /// </summary>
                private void pictureBoxClose_Click(object sender, System.EventArgs e) {
                        Close();
                }
                #endregion

                // Form Move
                #region / Form Move Event

                private void FormLanrerelVersion_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
                        ipt_mousePoint = new Point(e.X, e.Y) ;
                }

                /// <summary>
                /// Labels and pictures receive their own mouse events, so dragging starts only from
                /// uncovered parts of the background.
                /// </summary>
                private void FormLanrerelVersion_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
                        if(e.Button == MouseButtons.Left) {
                                // MouseDown gave client coordinates, and with no border the client
                                // origin is the form's corner. Grabbing at (30, 10) with the
                                // cursor at screen (500, 300) moves the form to (470, 290).
                                int x = Control.MousePosition.X-ipt_mousePoint.X;
                                int y = Control.MousePosition.Y-ipt_mousePoint.Y;
                                this.SetDesktopLocation(x, y) ;
                        }
                }

                #endregion
        }
}
