/*
 * Sets up the insurance screen. After InitializeComponent, both OLE DB connections are pointed at
 * the same lanrerelData.mdb in the startup folder, and the three DataWindow controls at
 * yuritdw.pbl; redraw is turned on only for the list and detail controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace mideNix
{
	/// <summary>
	/// 보험 관리: 생성자, 필드 (uc_insure.Designer.cs 의 InitializeComponent 가 만드는 컨트롤들)
	/// </summary>
	public partial class uc_insure : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.PictureBox pictureBoxBg;
		private System.Windows.Forms.Label label15, label1, label2, label3, label4, label5, label6, labelBank, labelFixedOutputSave;
		private System.Windows.Forms.Label labelLoanDetailAdd, labelLoanDetailDelete, labelLoanDetailSave, labelLoanAdd, labelLoanDelete, labelLoanSave, labelPrint;
		private System.Windows.Forms.GroupBox groupBoxFixedOutput;
		private System.Windows.Forms.ComboBox comboBoxBankID, comboBoxBank, comboBoxPayType, comboBoxDateType;
		private System.Windows.Forms.TextBox textBoxMoney, textBoxDate, textBoxMemo;
		private System.Windows.Forms.CheckBox checkBoxFixedOutput;
		private Sybase.DataWindow.DataWindowControl dw_detail, dw_list, dw_print;
		private System.Data.OleDb.OleDbConnection oleDbConnection1, oleDbConnection2;
		private System.Data.OleDb.OleDbCommand oleDbCommand1, oleDbCommand2;
		private System.Windows.Forms.RadioButton radioButton1, radioButton2;

		/// <summary>
		/// Captured once, when the control is constructed, in the screen coordinates that
		/// Control.MousePosition gives.
		/// </summary>
		private Point ip_nowMousePosition = System.Windows.Forms.Control.MousePosition;

		//리셋과 리트리브 당시 changed 이벤트가 발생하므로 이를 구분하기 위함
		private bool ib_resetChk, ib_retrieveChk, ib_detailResetChk, ib_saveChk, ib_detailSaveChk;

		// 다음 등록일, 다음 등록주
		private string is_nextRegisterDay = "";
		private int ii_nextRegisterWeek = -1;

		// 음력 변환표 (LunarTables.cs)
		int[,] _info_array = LunarTables._info_array;
		/// <summary>
		/// These are instance fields, unlike the static ones in uc_autoCard, so they are assigned
		/// again for every uc_insure as it is created.
		/// </summary>
		string[] _info_gan = LunarTables._info_gan, _info_gan2 = LunarTables._info_gan2, _info_gee = LunarTables._info_gee, _info_gee2 = LunarTables._info_gee2;
		string[] _info_ddi = LunarTables._info_ddi, _info_week = LunarTables._info_week, _info_week2 = LunarTables._info_week2;

		public uc_insure()
		{
			InitializeComponent();

			string ls_startLocation = System.Windows.Forms.Application.StartupPath;

			// 데이터 베이스 접속
			this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_startLocation + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			// The second connection reuses the first one's string, so both always open the same
			// database file.
			this.oleDbConnection2.ConnectionString = this.oleDbConnection1.ConnectionString;

			// DW 연결
			this.dw_list.LibraryList = ls_startLocation + "\\yuritdw.pbl";
			this.dw_detail.LibraryList = ls_startLocation + "\\yuritdw.pbl";
			// dw_print gets a library list but, unlike the other two, no SetRedrawOn call here;
			// none of the three is given a DataWindowObject in this constructor.
			this.dw_print.LibraryList = ls_startLocation + "\\yuritdw.pbl";
			this.dw_list.SetRedrawOn();
			this.dw_detail.SetRedrawOn();
		}
	}
}
