/*
 * Holds the settings dialog's plumbing. The constructor rewrites the designer's connection strings
 * to point into the program folder and derives the skin and ftp connections from the first one.
 * execute runs one statement, opening and closing its connection each time, and clearTables and
 * the reset methods use it to empty groups of tables and set ib_resetChk. The click handlers write
 * settings straight into the tables. Several of them reach the main window by casting Owner, so
 * the dialog has to be shown with FormLanrerelMain as owner, as showObject does.
 * remakeLanrerelTree restores any missing default categories under 수입 and 지출.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Lanrerel
{
	/// <summary>
	/// 환경설정의 나머지: 생성자, 컨트롤 선언, 디자이너가 연결한 처리기, 초기화(reset*)와 최적화.
	/// </summary>
	public partial class FormLanrerelSetup : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox checkBoxLanrerelTree;
		private System.Windows.Forms.CheckBox checkBoxScheduler;
		private System.Windows.Forms.CheckBox checkBoxCycleOutput;
		private System.Windows.Forms.CheckBox checkBoxPostIt;
		private System.Windows.Forms.CheckBox checkBoxGoods;
		private System.Windows.Forms.CheckBox checkBoxDiary;
		private System.Windows.Forms.CheckBox checkBoxCard;
		private System.Windows.Forms.CheckBox checkBoxBank;
		private System.Windows.Forms.CheckBox checkBoxValteRen;
		private System.Windows.Forms.CheckBox checkBoxLanrerelBudget;
		private System.Windows.Forms.PictureBox pictureBoxReset;
		private System.Windows.Forms.PictureBox pictureBoxTreeDefault;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBoxPhoto;
		private System.Windows.Forms.TextBox textBoxMemo;
		private System.Windows.Forms.PictureBox pictureBoxPhoto;
		private System.Windows.Forms.PictureBox pictureBoxPhotoText;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.TextBox textBoxNewPasswordConfirm;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox textBoxPreviousPassword;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox textBoxNewPassword;
		private System.Windows.Forms.PictureBox pictureBoxDiaryPassword;
		private System.Windows.Forms.PictureBox pictureBoxClose;
		/// <summary>
		/// Ledger data file. It is used by the reset methods, optimizeDB, remakeLanrerelTree and
		/// the photo, backup and property settings.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.CheckBox checkBoxAutoLogin;
		private System.Windows.Forms.PictureBox pictureBoxDelete;
		private System.Windows.Forms.PictureBox pictureBoxSetSkin;
		private System.Windows.Forms.PictureBox pictureBoxSetUSB;
		private System.Windows.Forms.PictureBox pictureBoxBackUp;
		private System.Windows.Forms.PictureBox pictureBoxCheckHelp;
		private System.Windows.Forms.PictureBox pictureBoxProperty;
		private System.Windows.Forms.PictureBox pictureBoxSetProperty;
		private System.Windows.Forms.CheckBox checkBoxAutoRun;
		private System.Windows.Forms.PictureBox pictureBoxShowGuide;
		private System.Windows.Forms.PictureBox pictureBoxSetReadyNewCount;
		private System.Windows.Forms.PictureBox pictureBoxResetTree;
		private System.Windows.Forms.PictureBox pictureBoxSetLoadingTitle;
		private System.Windows.Forms.ToolTip toolTip2;
		private System.Data.OleDb.OleDbConnection oleDbConnection3;
		private System.Data.OleDb.OleDbConnection oleDbConnection4;
		private System.Data.OleDb.OleDbConnection oleDbConnection5;
		private System.Data.OleDb.OleDbConnection oleDbConnection6;
		private System.Data.OleDb.OleDbConnection oleDbConnection7;
		private System.Windows.Forms.TextBox textBoxSkinName;
		/// <summary>
		/// Skin database; its connection string is derived from oleDbConnection1 in the
		/// constructor.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection8;
		private System.Data.OleDb.OleDbCommand oleDbCommand2;
		private System.Windows.Forms.Label labelUSB;
		private System.Windows.Forms.TextBox textBoxUSB;
		private System.Data.OleDb.OleDbConnection oleDbConnection9;
		private System.Windows.Forms.TextBox textBoxBackUp;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox checkBoxFtp1;
		private System.Windows.Forms.CheckBox checkBoxFtp4;
		private System.Windows.Forms.CheckBox checkBoxFtp2;
		private System.Windows.Forms.CheckBox checkBoxFtp6;
		private System.Windows.Forms.CheckBox checkBoxFtp5;
		private System.Windows.Forms.CheckBox checkBoxFtp3;
		private System.Windows.Forms.CheckBox checkBoxFtp7;
		/// <summary>
		/// Connection to yuritftp.mdb, built from oleDbConnection1 in the constructor, where
		/// pictureBoxBackUp_Click stores the ftp1 to ftp7 flags.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection10;
		private System.Data.OleDb.OleDbCommand oleDbCommand3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox checkBoxProperty1;
		private System.Windows.Forms.CheckBox checkBoxProperty2;
		private System.Windows.Forms.CheckBox checkBoxProperty3;
		private System.Windows.Forms.CheckBox checkBoxProperty4;
		private System.Windows.Forms.CheckBox checkBoxProperty5;
		private System.Data.OleDb.OleDbConnection oleDbConnection11;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label labelSetProperty;
		private System.Windows.Forms.ComboBox comboBoxSetUSB;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.CheckBox checkBoxProperty6;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox textBoxReadyNewCount;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label labelBackUpCancel;
		private System.Windows.Forms.Label labelBackUpApply;
		private System.Windows.Forms.ListBox listBoxBackUpList;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.TextBox textBoxLoadingTitle;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox textBoxLockTime;
		private System.Windows.Forms.PictureBox pictureBoxSetLockTime;
		private System.Windows.Forms.PictureBox pictureBoxSetLockBgImage;
		private System.Windows.Forms.Label label21;
		private Point ipt_mousePoint;
		private bool ib_usbComboxChk = false;
		private bool ib_load = false;
		/// <summary>
		/// Set by clearTables and resetBook once any table has been emptied.
		/// </summary>
		private bool ib_resetChk = false;
		private bool ib_ucMainStatusChk = false;

		public FormLanrerelSetup()
		{
			InitializeComponent();

			// 디자이너의 상대 경로를 프로그램 폴더로 바꿉니다.
			foreach ( OleDbConnection lo_conn in new OleDbConnection[] { oleDbConnection1, oleDbConnection2, oleDbConnection3, oleDbConnection4, oleDbConnection5, oleDbConnection6, oleDbConnection7 } )
			{
				// Inserts the program folder right after Data Source=", so a bare file name there
				// becomes a full path under Application.StartupPath. Connections 8 and above are
				// not in this list.
				lo_conn.ConnectionString = lo_conn.ConnectionString.Replace("Data Source=\"", "Data Source=\"" + Application.StartupPath + "\\");
			}
			// Derived from oleDbConnection1 after the loop has rewritten it, so the result already
			// holds the full path. Moving these two lines above the loop would lose the folder.
			oleDbConnection8.ConnectionString = oleDbConnection1.ConnectionString.Replace("lanrerelData.mdb", "lanrerelSkin.mdb");
			oleDbConnection10.ConnectionString = oleDbConnection1.ConnectionString.Replace("lanrerelData.mdb", "yuritftp.mdb");
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary> 2 = 이동식, 3 = 고정 디스크 (kernel32 GetDriveType 값). </summary>
		private static int GetDriveType(string as_root)
		{
			DriveType ldt_type = new DriveInfo(as_root).DriveType;
			if ( ldt_type == DriveType.Removable ) return 2;
			if ( ldt_type == DriveType.Fixed ) return 3;
			return 0;
		}

		/// <summary>
		/// Values are bound in order to the ? placeholders, because OLE DB parameters are
		/// positional and the "?" name is ignored. The connection is opened only if it is closed
		/// and is closed again after the statement runs.
		/// </summary>
		private void execute(OleDbConnection ao_conn, string as_sql, params object[] ao_values)
		{
			if ( ao_conn.State == ConnectionState.Closed )
				ao_conn.Open();
			oleDbCommand1 = new OleDbCommand(as_sql, ao_conn);
			foreach ( object lo_value in ao_values )
				oleDbCommand1.Parameters.AddWithValue("?", lo_value);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();
			ao_conn.Close();
		}

		// 표들의 자료를 모두 지웁니다.
		private void clearTables(OleDbConnection ao_conn, params string[] as_tables)
		{
			foreach ( string ls_table in as_tables )
				execute(ao_conn, " delete from " + ls_table);
			ib_resetChk = true;
		}

		/// <summary>
		/// Each reset method empties the tables behind one option: oleDbConnection1 holds the
		/// ledger tables, 3 postIt, 4 calendar and 5 diary.
		/// </summary>
		private void resetCycleOutput() { clearTables(oleDbConnection1, "fixedOutput"); }
		private void resetValteRen() { clearTables(oleDbConnection1, "noteDetail", "notePhotoTable"); }
		private void resetBudget() { clearTables(oleDbConnection1, "budgetTable", "budgetList", "yearBudgetTable"); }
		private void resetCard() { clearTables(oleDbConnection1, "cardTable", "cardHistoryTable"); }
		private void resetBank() { clearTables(oleDbConnection1, "bankTable", "bankDetail"); }
		private void resetPostIt() { clearTables(oleDbConnection3, "postIt"); }
		private void resetScheduler() { clearTables(oleDbConnection4, "calendar"); }
		private void resetDiary() { clearTables(oleDbConnection5, "diary"); }

		// 물품 관리 자료(lanrerelBook.mdb)의 표 전부.
		private void resetBook()
		{
			oleDbConnection6.Open();
			// The "TABLE" restriction lists user tables only, leaving out system tables and views.
			// The connection is closed before the loop because execute reopens it for each delete.
			DataTable ldt_tables = oleDbConnection6.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
			oleDbConnection6.Close();
			foreach ( DataRow ldr_row in ldt_tables.Rows )
				clearTables(oleDbConnection6, ldr_row["TABLE_NAME"].ToString());
			ib_resetChk = true;
		}

		/// <summary> 지운 자료의 빈 공간을 정리하도록 각 데이터베이스를 압축합니다. </summary>
		private void optimizeDB()
		{
			// Runs the same statement on connections 1, 3, 4, 5 and 6 in that order. An exception
			// stops the loop, and the later files are not processed.
			foreach ( OleDbConnection lo_conn in new OleDbConnection[] { oleDbConnection1, oleDbConnection3, oleDbConnection4, oleDbConnection5, oleDbConnection6 } )
				execute(lo_conn, "vacuum");
		}

		/// <summary>
		/// 수입/지출 아래의 기본 분류 항목 중 없는 것을 다시 만듭니다 (분류 항목 초기화 뒤에 씁니다).
		/// </summary>
		private void remakeLanrerelTree()
		{
			// In each array the first name is the root to look up under treeParent 0, and the rest
			// are its default children: 5 under 수입 and 12 under 지출, 17 at most.
			string[][] lstr_default = {
				new string[] { "수입", "급여", "상여금", "부수입", "이자 수입", "기타 수입" },
				new string[] { "지출", "식비", "주거비", "교통비", "통신비", "의료비", "교육비", "문화생활", "경조사비", "의류/미용", "보험료", "세금", "기타 지출" } };
			int li_count = 0;

			foreach ( string[] lstr_items in lstr_default )
			{
				object lo_parent;
				oleDbConnection1.Open();
				oleDbCommand1 = new OleDbCommand(" select treeID from treeTable where treeParent = 0 and treeName = ? ", oleDbConnection1);
				oleDbCommand1.Parameters.AddWithValue("?", lstr_items[0]);
				lo_parent = oleDbCommand1.ExecuteScalar();
				oleDbCommand1.Dispose();
				oleDbConnection1.Close();
				// When a root is missing the method warns and returns without the count message.
				// If 수입 exists but 지출 does not, the children already inserted under 수입 stay.
				if ( lo_parent == null )
				{
					MessageBox.Show("[" + lstr_items[0] + "] 분류 항목이 없습니다.\r\n\r\n분류 항목을 먼저 초기화해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				for ( int i = 1; i < lstr_items.Length; i++ )
				{
					oleDbConnection1.Open();
					oleDbCommand1 = new OleDbCommand(" select count(*) from treeTable where treeParent = ? and treeName = ? ", oleDbConnection1);
					oleDbCommand1.Parameters.AddWithValue("?", lo_parent);
					oleDbCommand1.Parameters.AddWithValue("?", lstr_items[i]);
					bool lb_exists = Convert.ToInt32(oleDbCommand1.ExecuteScalar()) > 0;
					oleDbCommand1.Dispose();
					oleDbConnection1.Close();
					// Existing children are skipped, so running this again adds only the missing
					// ones. For example, if 식비 and 세금 already exist, 10 rows are added under 지출.
					if ( lb_exists ) continue;
					// treeType receives the root name, treeMemo a single space, and treePath "0_"
					// plus the parent ID, so a parent ID of 2 gives "0_2".
					execute(oleDbConnection1, " insert into treeTable (treeName, treeMemo, treeIcon, treeType, treeParent, treePath) values (?, ' ', 0, ?, ?, ?) ", lstr_items[i], lstr_items[0], lo_parent, "0_" + lo_parent.ToString());
					li_count++;
				}
				// treeChild is recounted from every child row of the parent, including children
				// that are not in the default list.
				execute(oleDbConnection1, " update treeTable set treeChild = (select count(*) from treeTable where treeParent = ?) where treeID = ? ", lo_parent, lo_parent);
			}
			// Rows without an order, including the ones just inserted, take their ID as treeOrder,
			// so they sort in insertion order.
			execute(oleDbConnection1, " update treeTable set treeOrder = treeid where treeOrder is null ");

			MessageBox.Show("기본 분류 항목 " + li_count.ToString() + " 개를 생성하였습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		// 소유자 ID 설정
		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
			// The update has no where clause, so the trimmed text becomes the ownerID of every row
			// in lanrerelUser.
			execute(oleDbConnection7, " update lanrerelUser set ownerID = ? ", textBox2.Text.Trim());
			MessageBox.Show("소유자 ID 를 설정하였습니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void checkBoxAutoLogin_Click(object sender, System.EventArgs e)
		{
			// By the time a CheckBox raises Click, Checked already holds the new state, so 1 or 0
			// matches what the user sees.
			execute(oleDbConnection7, " update lanrerelUser set autoLogin = " + (checkBoxAutoLogin.Checked ? "1" : "0"));
		}

		private void checkBoxAutoLogin_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		// 메인 현황판 사진 지우기
		private void pictureBoxDelete_Click(object sender, System.EventArgs e)
		{
			// Stores a single space rather than an empty value, then asks the dashboard through
			// Owner to reload its photo and memo, which requires the owner to be FormLanrerelMain.
			execute(oleDbConnection1, " update lanrerelSetupTable set photoLocation = ' ' ");
			textBoxPhoto.Text = "";
			((FormLanrerelMain)Owner).iform_accountMain.loadPhotoMemo(1);
		}

		private void pictureBoxSetSkin_Click(object sender, System.EventArgs e)
		{
			FormSetSkin lw_sub = new FormSetSkin();
			lw_sub.ShowDialog(this);
			// Only when the skin dialog reports that a skin was applied does the form run its Load
			// handler again.
			if ( lw_sub.getApplied() )
				FormLanrerelSetup_Load(this, null);
		}

		private void textBoxSkinName_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Pressing the mouse on the skin name box works the same as the skin button.
			pictureBoxSetSkin_Click(sender, e);
		}

		private void textBoxSkinName_TextChanged(object sender, System.EventArgs e)
		{
		}

		// 하드 디스크(프로그램 폴더\BackUp\yyyyMMdd)에 백업
		private void pictureBoxSetUSB_Click(object sender, System.EventArgs e)
		{
			// The folder is named by the current date in yyyyMMdd form, so every backup made on
			// the same day goes into the same folder.
			string ls_target = Application.StartupPath + "\\BackUp\\" + DateTime.Now.ToString("yyyyMMdd");
			Directory.CreateDirectory(ls_target);
			foreach ( string ls_file in new string[] { "lanrerelData.mdb", "lanrerelLoan.mdb", "lanrerelBankData.mdb", "soldaNixNote.mdb", "lanrerel.mdb", "lanrerelDiary.mdb", "lanrerelCalendar.mdb", "lanrerelBook.mdb", "lanrerelPostIt.mdb", "lanrerelKart.mdb" } )
			{
				// Files that are absent are skipped. Existing ones overwrite the copy already in
				// the day's folder.
				if ( File.Exists(Application.StartupPath + "\\" + ls_file) )
					File.Copy(Application.StartupPath + "\\" + ls_file, ls_target + "\\" + ls_file, true);
			}
			// The text has no zero padding, so 9 hours and 5 minutes gives "9:5". The same text is
			// stored as lastBackup.
			textBoxUSB.Text = DateTime.Now.Year.ToString() + "/" + DateTime.Now.Month.ToString() + "/" + DateTime.Now.Day.ToString() + " " + DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString();
			execute(oleDbConnection1, " update lanrerelSetUpTable set lastBackup = ? ", textBoxUSB.Text);
			MessageBox.Show(ls_target + " 에 백업하였습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void textBoxUSB_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		// 종료시 서버로 전송할 자료(ftp1..7) 저장
		private void pictureBoxBackUp_Click(object sender, System.EventArgs e)
		{
			CheckBox[] lcb_ftp = { checkBoxFtp1, checkBoxFtp2, checkBoxFtp3, checkBoxFtp4, checkBoxFtp5, checkBoxFtp6, checkBoxFtp7 };
			string ls_sql = " update lanrerelFtp set ";
			for ( int i = 0; i < lcb_ftp.Length; i++ )
				ls_sql += (i > 0 ? ", " : "") + "ftp" + (i + 1).ToString() + " = '" + (lcb_ftp[i].Checked ? "Y" : "N") + "'";
			execute(oleDbConnection10, ls_sql);
			MessageBox.Show("체크된 자료를 유리트 종료시 서버로 전송합니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		// 팝업 도움말을 모두 출력 가능 상태로
		private void pictureBoxCheckHelp_Click(object sender, System.EventArgs e)
		{
			// File.Delete raises no error when helpMemo.txt is already gone, so later clicks only
			// show the message again.
			File.Delete(Application.StartupPath + "\\helpMemo.txt");
			MessageBox.Show("팝업 도움말을 모두 출력하도록 설정하였습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void label4_Click(object sender, System.EventArgs e)
		{
			// The label is a second way to trigger the same action as the help button.
			pictureBoxCheckHelp_Click(sender, e);
		}

		// 메인 현황판 총 자산 합계 방식
		private void pictureBoxProperty_Click(object sender, System.EventArgs e)
		{
			CheckBox[] lcb_property = { checkBoxProperty1, checkBoxProperty2, checkBoxProperty3, checkBoxProperty4, checkBoxProperty5, checkBoxProperty6 };
			string ls_sql = " update lanrerelSetupTable set ";
			for ( int i = 0; i < lcb_property.Length; i++ )
				ls_sql += (i > 0 ? ", " : "") + (i < 4 ? "propertyChcek" : "propertyCheck") + (i + 1).ToString() + " = '" + (lcb_property[i].Checked ? "Y" : "N") + "'";
			execute(oleDbConnection1, ls_sql);
			((FormLanrerelMain)Owner).iform_accountMain.setStatus();
			MessageBox.Show("총 자산 합계 방식을 설정하였습니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Forwards to the dashboard's setProperty(true) through Owner, so it too depends on the
		/// main form being the owner.
		/// </summary>
		private void pictureBoxSetProperty_Click(object sender, System.EventArgs e)
		{
			((FormLanrerelMain)Owner).iform_accountMain.setProperty(true);
		}

		private void label10_Click(object sender, System.EventArgs e)
		{
		}

		private void textBoxNewPasswordConfirm_TextChanged(object sender, System.EventArgs e)
		{
		}

		private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void checkBox3_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void checkBox4_CheckedChanged(object sender, System.EventArgs e)
		{
		}
	}
}
