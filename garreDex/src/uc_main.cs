/*
 * A WinForms user control, split across partial class files, for a bank-related screen. Its fields
 * hold the child controls and the state of the current bank login, mouse tracking, timing and a
 * background thread. The constructor points two Jet OLE DB connections at Access database files in
 * the startup folder, binds two DataWindow controls to objects in a library file in that folder,
 * and sets up the item tree. It ends by calling loadBankList. Dispose releases the component
 * container and then the base control.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using Sybase.DataWindow;

using System.Threading;

namespace garreDex
{
	public partial class uc_main : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.PictureBox pictureBoxBg;
		private System.Windows.Forms.ListBox listBoxStatus;
		private System.Windows.Forms.Label labelGetFromBank;
		private System.Windows.Forms.Label labelLastAutoDate;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.Label labelSetBank;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.PictureBox pictureBoxStep1;
		private System.Windows.Forms.PictureBox pictureBoxStep10;
		private System.Windows.Forms.PictureBox pictureBoxStep9;
		private System.Windows.Forms.PictureBox pictureBoxStep8;
		private System.Windows.Forms.PictureBox pictureBoxStep6;
		private System.Windows.Forms.PictureBox pictureBoxStep5;
		private System.Windows.Forms.PictureBox pictureBoxStep4;
		private System.Windows.Forms.PictureBox pictureBoxStep3;
		private System.Windows.Forms.PictureBox pictureBoxStep2;
		private System.Windows.Forms.PictureBox pictureBoxStep11;
		private System.Windows.Forms.PictureBox pictureBoxStep7;
		private System.Windows.Forms.PictureBox pictureBoxStep12;
		private System.Windows.Forms.CheckBox checkBoxBankNew;
		private System.Windows.Forms.CheckedListBox checkedListBoxBank;
		private System.Windows.Forms.GroupBox groupBoxGuide;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label labelGuide;
		private System.Windows.Forms.CheckedListBox checkedListBoxBankID;
		private Sybase.DataWindow.DataWindowControl dw_client_mini;
		private System.Windows.Forms.CheckBox checkBoxAcquaintance;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Starts false, like the other bool flags below, so each is off until code sets it.
		/// </summary>
		private bool ib_textBoxTree = false;
		private System.Windows.Forms.Panel panelBatch;
		private System.Windows.Forms.TextBox textBoxBatchDataType;
		private System.Windows.Forms.TextBox textBoxBatchDataID;
		private System.Windows.Forms.Label labelBatchApply;
		private System.Windows.Forms.TextBox textBoxBatchData;
		private System.Windows.Forms.ComboBox comboBoxBatchType;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.PictureBox pictureBoxBg2;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.RadioButton radioButtonTypeExcel;
		private System.Windows.Forms.RadioButton radioButtonTypeOnline;
		private System.Windows.Forms.RadioButton radioButtonNoteMemo;
		private System.Windows.Forms.Label labelRadioTitle;
		private System.Windows.Forms.RadioButton radioButtonAcquaintance;
		private System.Windows.Forms.Label labelApplyBatch;
		private System.Windows.Forms.TextBox textBoxBatchData2;
		private System.Windows.Forms.ComboBox comboBoxBatchType2;
		private System.Windows.Forms.Label labelBatchTitle;
		private System.Windows.Forms.CheckBox checkBoxAcquaintance2;
		private System.Windows.Forms.Label labelReadExcel;
		private System.Windows.Forms.ComboBox comboBoxBank;
		private System.Windows.Forms.Label labelSave2;
		private System.Windows.Forms.ComboBox comboBoxBankID;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Data.OleDb.OleDbConnection oleDbConnection3;
		private System.Windows.Forms.Label labelTreeGuide;

		private System.Data.OleDb.OleDbConnection oleDbConnection4;
		private System.Windows.Forms.RadioButton radioButtonBoth;
		private System.Windows.Forms.Label labelSelectAll;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Data.OleDb.OleDbCommand oleDbCommand2;
		private System.Windows.Forms.Timer timer1;
		private bool ib_ieLoaded = false;
		private bool ib_autoStart = false;
		public event EventHandler makeUCmainStatus;
		/// <summary>
		/// Zero ticks gives the earliest DateTime value, which serves as the starting value before
		/// a real time is stored.
		/// </summary>
		private DateTime ldt_kbBank = new DateTime(0);
		private int ii_kbBankStep = 0;
		private bool ib_focusChk = false;
 		/// <summary>
 		/// No thread exists when the control is built; this field starts as null.
 		/// </summary>
 		private Thread th_Bank = null;
		private int nReturn = 0;

		private string is_bank ="";			// 현재 Select된 은행,			예)KB국민은행
		private bool ib_moveChk = true;
		private ArrayList ial_bankList = new ArrayList();
		private ArrayList ial_bankNameList = new ArrayList();
		/// <summary>
		/// Control.MousePosition is read in screen coordinates when the instance is created, so
		/// both points start at the cursor position at construction time, not at (0,0).
		/// </summary>
		private System.Drawing.Point ipt_mousePoint = System.Windows.Forms.Control.MousePosition;
		private System.Drawing.Point ip_nowMousePosition = System.Windows.Forms.Control.MousePosition;
		/// <summary>
		/// Left unassigned, so it holds default(DateTime) until a click time is stored.
		/// </summary>
		private DateTime idt_clickTime;
		
		private valteRen.uc_itemTree uc_itemTree1;

		
		
		/// <summary>
		/// Unlike the other login fields, which start empty, this one starts with a bank name, so a
		/// login type exists before the user picks one.
		/// </summary>
		private string is_bankType="국민은행";		// 로그인 타입,					예)KB국민은행
		private string is_bankAccount="";			// 은행 로그인 타입
		private string is_bankID="";				// 로그인 방식이 ID인 경우 ID
		private string is_bankPW="";				// 로그인 방식이 ID인 경우 PW
		private string is_sn="";					// 은행 로그인 타입의 Serial No
		private string is_bankPassword="";			// 비밀번호
	
		private string is_bankName="";				// return으로 받은 은행 이름		예)KB국민
		private int ii_bankID;						// 현재 Select된 은행 ID,			예)국민은행
	
		/// <summary>
		/// Created together with the control, so the blank form exists for the control's whole
		/// lifetime.
		/// </summary>
		private FormBlank iform_blank = new FormBlank();
	

		private bool ib_wdappLoad=false;	/// for dw
		private bool ib_ready =false;		/// for dw

		private bool ib_retrieve=false;

		private int ii_tick=0;

		private System.ComponentModel.IContainer components;

		public uc_main()
		{
			// Creates the controls and connections that the following lines use, so it must run
			// before any of them.
			InitializeComponent();

			// The database files and the DataWindow library are all looked up in the folder that
			// holds the executable.
			string ls_path = Application.StartupPath;
			// The Data Source path is wrapped in escaped quotes so a startup folder whose name
			// contains spaces still parses. Mode=Share Deny None lets other connections open the
			// same file at the same time.
			this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_path + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
            // Same settings as the first connection but aimed at the bank database file. Unlike
            // the first, it also supplies a database password property.
            this.oleDbConnection2.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_path + "\\lanrerelBankData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER; Jet OLEDB:Global Bulk Transactions=1";

			// The library list is set before the DataWindow object name, because the object is
			// looked up in that library.
			this.dw_list.LibraryList = ls_path + "\\yuritdw.pbl";
			this.dw_list.DataWindowObject = "dw_autonote";	
			this.dw_client_mini.LibraryList = ls_path + "\\yuritdw.pbl";
			this.dw_client_mini.DataWindowObject = "dddw_acquaintance";	
		

			
			// Turns drawing on for both DataWindow controls so they repaint as their content
			// changes.
			this.dw_list.SetRedrawOn();
			this.dw_client_mini.SetRedrawOn();
			// The counterparty picker opens over the grid.
			this.dw_client_mini.BringToFront();
			
			
			this.uc_itemTree1.setNoteChk(true);		// 노트에 체크항목만 보여줌.

			// Runs last, after the connections, DataWindows and tree have been configured.
			loadBankList();
			

		}
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not when the finalizer
			// calls this with disposing set to false.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Always called, on both paths, so the base UserControl also disposes its child
			// controls and window handle.
			base.Dispose( disposing );
		}
	}
	
}
