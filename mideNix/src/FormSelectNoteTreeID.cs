/*
 * Lets the user pick one entry from a list and hands back an integer tied to that entry. The
 * caller fills it through addList, which puts the display text in the visible list box and the
 * integer in a hidden combo box at the same position, so the two collections stay index-aligned.
 * OK, Enter and double-click all go through labelOK_Click, which sets the applied flag only when a
 * row is selected. The caller then checks getApplied before reading getSelected.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace mideNix
{
	/// <summary>
	/// C40_가계부 선택 분류를 선택하는 창
	/// </summary>
	public class FormSelectNoteTreeID : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Label labelOK;
		private System.Windows.Forms.Label labelCancel;
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox comboBox1;
		/// <summary>
		/// Stays false after cancel or any close other than a successful OK.
		/// </summary>
		private bool ib_applied = false;

		public FormSelectNoteTreeID() {
			InitializeComponent();
			loadList();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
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
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormSelectNoteTreeID));
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.labelOK = new System.Windows.Forms.Label();
			this.labelCancel = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// listBox1
			// 
			this.listBox1.BackColor = System.Drawing.Color.White;
			this.listBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listBox1.ItemHeight = 12;
			this.listBox1.Location = new System.Drawing.Point(6, 41);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(160, 120);
			this.listBox1.TabIndex = 0;
			this.listBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listBox1_KeyPress);
			this.listBox1.DoubleClick += new System.EventHandler(this.listBox1_DoubleClick);
			// 
			// labelOK
			// 
			this.labelOK.BackColor = System.Drawing.Color.Transparent;
			this.labelOK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelOK.Location = new System.Drawing.Point(174, 104);
			this.labelOK.Name = "labelOK";
			this.labelOK.Size = new System.Drawing.Size(16, 23);
			this.labelOK.TabIndex = 1;
			this.toolTip1.SetToolTip(this.labelOK, "선택하신 분류 항목을 적용합니다");
			this.labelOK.Click += new System.EventHandler(this.labelOK_Click);
			// 
			// labelCancel
			// 
			this.labelCancel.BackColor = System.Drawing.Color.Transparent;
			this.labelCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelCancel.Location = new System.Drawing.Point(174, 133);
			this.labelCancel.Name = "labelCancel";
			this.labelCancel.Size = new System.Drawing.Size(16, 23);
			this.labelCancel.TabIndex = 2;
			this.toolTip1.SetToolTip(this.labelCancel, "분류 항목 선택을 취소합니다");
			this.labelCancel.Click += new System.EventHandler(this.labelCancel_Click);
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 5000;
			this.toolTip1.InitialDelay = 10;
			this.toolTip1.ReshowDelay = 100;
			// 
			// comboBox1
			// 
			this.comboBox1.Location = new System.Drawing.Point(99, 53);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(121, 20);
			this.comboBox1.TabIndex = 3;
			this.comboBox1.Text = "comboBox1";
			this.comboBox1.Visible = false;
			// 
			// FormSelectNoteTreeID
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(197, 162);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.labelCancel);
			this.Controls.Add(this.labelOK);
			this.Controls.Add(this.listBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormSelectNoteTreeID";
			this.ShowInTaskbar = false;
			this.Text = "FormSelectNoteTreeID";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.FormSelectNoteTreeID_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void labelCancel_Click(object sender, System.EventArgs e) {
			this.ib_applied = false;
			this.Close();
		}

		public bool getApplied() {
			return this.ib_applied;
		}


		private void labelOK_Click(object sender, System.EventArgs e) {
			if (this.listBox1.SelectedIndex < 0) {
				MessageBox.Show("목록에서 분류 항목을 우선 선택해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			this.ib_applied = true;
			this.Close();
		}



		private void FormSelectNoteTreeID_Load(object sender, System.EventArgs e) {
			// Opens the form with its top-left corner 100 px left of and 120 px above the cursor.
			this.DesktopLocation = new Point(System.Windows.Forms.Control.MousePosition.X-100, System.Windows.Forms.Control.MousePosition.Y-120);
		}


		private void loadList() {
			this.comboBox1.Items.Clear();
			this.listBox1.Items.Clear();
		}


		public void addList(string as_str, int ai_index) {
			// Both adds must happen together to keep positions aligned; for example, a first call
			// addList("A", 7) puts 7 at combo position 0, so selecting row 0 makes getSelected
			// return 7.
			this.comboBox1.Items.Add(ai_index);
			this.listBox1.Items.Add(as_str);
		}



		public int getSelected() {
			int li_selectedIndex = this.listBox1.SelectedIndex;
			// Needs a selected row: with none, SelectedIndex is -1 and the Items lookup fails.
			int li_return = Convert.ToInt32(this.comboBox1.Items[li_selectedIndex].ToString());
			return li_return;
		}


		public void setLocation(int ai_x, int ai_y) {

		}


		private void listBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			if (e.KeyChar == '\r') {
				this.labelOK_Click(sender, e);
			}
		}


		private void listBox1_DoubleClick(object sender, System.EventArgs e) {
			this.labelOK_Click(sender, e);
		}




	}
}
