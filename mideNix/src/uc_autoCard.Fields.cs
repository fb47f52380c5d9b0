/*
 * Sets up the card-import screen. Once InitializeComponent has created the controls, the
 * constructor points oleDbConnection2 at lanrerelData.mdb and both DataWindow controls at
 * yuritdw.pbl, all in the program's startup folder, and picks the DataWindow object each control
 * shows. Dispose releases only the designer's component container before the base class cleanup
 * runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace mideNix
{
	/// <summary>
	/// 카드 내역 자동 등록: 생성자, 필드, Dispose (uc_autoCard.Designer.cs 의 컨트롤들)
	/// </summary>
	public partial class uc_autoCard : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.PictureBox pictureBoxBg;
		private System.Windows.Forms.Label labelRegisterCardData;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.Label labelSave;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Data.OleDb.OleDbCommand oleDbCommand2;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.PictureBox pictureBoxStep1, pictureBoxStep2, pictureBoxStep3, pictureBoxStep4, pictureBoxStep5, pictureBoxStep6;
		private System.Windows.Forms.PictureBox pictureBoxStep7, pictureBoxStep8, pictureBoxStep9, pictureBoxStep10, pictureBoxStep11, pictureBoxStep12;
		private AxSHDocVw.AxWebBrowser axWebBrowser1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ListBox listBoxStatus;
		private System.Windows.Forms.Label labelHowTo;
		private uc_itemTree uc_itemTree1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.ComboBox comboBoxCard, comboBoxCardID, comboBoxCardCompany, comboBoxBatchType;
		private System.Windows.Forms.CheckBox checkBoxDuplicate, checkBoxSaveAcquaintance, checkBoxSelectAll;
		private Sybase.DataWindow.DataWindowControl dw_client_mini;
		private System.Windows.Forms.Panel panelBatch, panel2;
		private System.Windows.Forms.TextBox textBoxBatchDataType, textBoxBatchDataID, textBoxBatchData, textBox1, textBox2;
		private System.Windows.Forms.Label labelBatchApply, labelRadioTitle;
		private System.Windows.Forms.RadioButton radioButtonBoth, radioButtonNoteMemo, radioButtonAcquaintance;

		private string is_card = "";
		private int ii_cardID, ii_tick;
		private bool ib_focusChk, ib_retrieve, ib_moveChk, ib_textBoxTree, ib_copyChk;
		private DateTime idt_clickTime;
		private Point ip_nowMousePosition, ipt_mousePoint;

		// 음력 변환표 (LunarTables.cs)
		static int[,] _info_array = LunarTables._info_array;
		/// <summary>
		/// These are static, so they are assigned once for the type when it is first used, not for
		/// each instance; uc_insure holds the same tables as instance fields instead.
		/// </summary>
		static string[] _info_gan = LunarTables._info_gan, _info_gan2 = LunarTables._info_gan2, _info_gee = LunarTables._info_gee, _info_gee2 = LunarTables._info_gee2;
		static string[] _info_ddi = LunarTables._info_ddi, _info_week = LunarTables._info_week, _info_week2 = LunarTables._info_week2;

		/// <summary> 저장 후 메인 화면의 현황을 다시 읽게 합니다. </summary>
		public event EventHandler makeUCmainStatus;

		public uc_autoCard()
		{
			// The fields used below are declared without initializers, so they stay null until
			// InitializeComponent assigns them; this call has to come first.
			InitializeComponent();

			string ls_projectName = System.Windows.Forms.Application.StartupPath;
			// Only oleDbConnection2 gets a connection string in this constructor. The startup path
			// is wrapped in escaped double quotes so that a folder name with spaces stays one Data
			// Source value.
			oleDbConnection2.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_projectName + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";

			// The library list is set before DataWindowObject because the object name is looked up
			// in the libraries listed here.
			dw_list.LibraryList = ls_projectName + "\\yuritdw.pbl";
			dw_client_mini.LibraryList = ls_projectName + "\\yuritdw.pbl";
			dw_list.DataWindowObject = "dw_autocard";
			dw_client_mini.DataWindowObject = "dddw_acquaintance";
		}

		protected override void Dispose(bool disposing)
		{
			// components is null when the designer registered none, so the check avoids a null
			// call; when disposing is false, only the base class runs.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
