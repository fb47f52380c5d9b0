/*
 * A small borderless form with a single button that lets the user cancel a bank-transaction fetch.
 * Pressing the button records the cancellation and closes the form; the caller polls checkCancel()
 * and calls setStatus() to reset the flag before reuse.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace garreDex
{
    public class FormBlank : Form
    {
        private System.Windows.Forms.Button button1;
        private System.ComponentModel.Container components = null;

        public FormBlank()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.RoyalBlue;
            this.button1.Location = new System.Drawing.Point(0, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(172, 27);
            this.button1.TabIndex = 0;
            this.button1.Text = "은행거래내역 가져오기 취소";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // FormBlank
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(172, 27);
            this.Controls.Add(this.button1);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormBlank";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormBlank";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Set only by button1_Click and cleared only by setStatus.
        /// </summary>
        private bool ib_cancel = false;

        public bool checkCancel()
        {
            return ib_cancel;
        }

        public void setStatus()
        {
            ib_cancel = false;
        }

        /// <summary>
        /// Sets the flag before closing, so a caller that checks after the form closes sees the
        /// cancellation.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.ib_cancel = true;
            this.Close();
        }
    }
}
