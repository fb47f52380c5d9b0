/*
 * Decides at start-up whether to run the car-log form or hand over to an updater, upgrades the
 * local OLE DB database schema, and handles the form's close, drag and car delete/save clicks.
 * Main fetches a version string from a web page through requestVersion and compares it with
 * is_version. If they differ, it downloads an updater executable into the startup folder, starts
 * it and exits without showing a window; otherwise it runs FormMain. checkDB works through staged
 * schema changes, newest stage first, and uses marker columns in setupTable to stop once a stage
 * is already recorded.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.OleDb;
using System.Text;

namespace SoldaNix
{
	public partial class FormMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// 해당 응용 프로그램의 주 진입점입니다.
		/// </summary>
		[STAThread]
		static void Main()
		{
			/// 각 프로그램 실행시마다, 가장 최신 버전의 정보로 실행한다.

			string        ls_currentVersion;

			// 최신 버전 정보를 읽어온다.(실제 웹에서 파일을 읽어온다.)
			ls_currentVersion	= requestVersion();

			// 읽어온 버전 정보가 비어 있는 경우 버전을 0#으로 한다.
			if(ls_currentVersion.Trim() == "")
			{
				// Substituting "0#" makes the parsing below yield "0", which the update test
				// treats as "no version known" and skips updating.
				ls_currentVersion = "0#";
			}

			// The text must contain a '#': the version is everything before the first one, so
			// "25#notes" gives "25". Without a '#', IndexOf returns -1 and Substring throws.
			int li_point = ls_currentVersion.IndexOf("#");

			ls_currentVersion = ls_currentVersion.Substring(0, li_point).ToString();

			// 서버의 버전 정보와 프로그램의 버전이 다른 경우 서버않의 soldaNixUpdate.exe 파일을 현재 폴더에 다운받은 후 프로그램을 실행하고 종료한다.
			if(ls_currentVersion != "0" && ls_currentVersion.Trim() != is_version)	// 최신버전과 프로그램 버전이 다른 경우
			{
				// On this path FormMain is never created. lb_error marks a failed download and
				// li_error counts retries.
				WebClient    lwc_webClient = new WebClient();
				int          li_error      = 0;

				bool lb_error = false;

				try
				{
					lwc_webClient.DownloadFile("http://www.lanrerel.example/download/updateFile/soldaNixUpdate.exe", Application.StartupPath + "\\soldaNixUpdate.exe");

					MessageBox.Show("업데이트 파일 설치를 시작합니다.\r\n\r\n확인 버튼을 누르시기전에 새봄 차계부가 현재 실행중이라면 종료를 우선해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
					
				}
				catch(Exception e)
				{
					e.ToString();	// 사용 공간

					lb_error = true;
				}

				// Entered only when the first download failed. The check at the bottom of the body
				// ends the loop whenever li_error is 1, so at most one retry happens.
				while(lb_error == true)
				{
					lb_error = false;
					li_error++;

					System.Threading.Thread.Sleep(500);

					try
					{
						lwc_webClient.DownloadFile("http://www.lanrerel.example/download/updateFile/soldaNixUpdate.exe", Application.StartupPath + "\\soldaNixUpdate.exe");
						// A successful retry resets the counter, so the failure test after the
						// loop lets the updater start.
						li_error = 0;
					}
					catch(Exception e)
					{
						e.ToString();	// 사용 공간

						lb_error = true;
					}

					// After one failed retry li_error is 1, so the loop stops here instead of
					// trying again.
					if(li_error == 1)
					{
						lb_error = false;
					}
				}

				// li_error is 1 only when both the first download and the single retry failed;
				// Main then returns without starting the updater or the form.
				if(li_error == 1)
				{
					MessageBox.Show("새봄 접속에 문제가 있습니다.\r\n\r\n새봄 홈페이지 관리중에 접속으로 인한 일시적인 현상일수 있으며\r\n\r\n사용자가 순간적으로 접속 요청을 많이 해서 일시적으로 그럴수 있는데\r\n\r\n이런 경우는 잠시 후에 다시 접속을 해주시기 바랍니다. \r\n\r\n또는 사용자 인터넷 환경에 문제가 있을 수 있습니다.\r\n\r\n잠시후에 다시 실행을 하셔도 같은 증상일 경우 고객센터에 알려주시기 바랍니다.\r\n\r\n", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				try
				{
					string ls_path = Application.StartupPath + "\\";

					// Starts the file just saved to the startup folder; Main returns right after,
					// so the two processes do not wait on each other.
					System.Diagnostics.Process.Start(ls_path + "soldaNixUpdate.exe");
				}
				catch(Exception e)
				{
					e.ToString();	// 사용 공간

					// A failed start is tried once more with the same path before the user is
					// told.
					try
					{
						string ls_path = Application.StartupPath + "\\";

						System.Diagnostics.Process.Start(ls_path + "soldaNixUpdate.exe");
					}
					catch(Exception e2)
					{
						e2.ToString();	// 사용 공간

						MessageBox.Show("새봄 차계부 업데이트에 문제가 있습니다.\r\n\r\n새봄 홈페이지 (www.lanrerel.example) 고객센터로 문의주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				}

				// Returning before Application.Run means no window opens once a version difference
				// is found, whether or not the updater started.
				return;
			}

			// Reached only when the parsed version is "0" or equals is_version.
			Application.Run(new FormMain());
		}

		/// <summary>
		/// 최신 버전 확인. 
		/// 실제 웹에 파일을 읽어온 후 
		/// 그 파일을 통해 최신 버전 정보를 확인한다. 
		/// </summary>
		/// <returns></returns>
		static private string requestVersion()
		{
			string		ls_siteUrl;
			string		ls_result = "";

			// The whole response body is taken as the version text. No exception handling is done
			// here, so a failure from GetResponse, such as a WebException for an error status,
			// propagates out through Main.
			ls_siteUrl = "http://www.lanrerel.example/soldaNixVersion.htm"; // 해당 파일을 연다.

			HttpWebRequest req  = (HttpWebRequest)WebRequest.Create(ls_siteUrl);
			
			HttpWebResponse resp = (HttpWebResponse)req.GetResponse();

			// Encoding.Default decodes with the system's default code page.
			StreamReader sr = new StreamReader(resp.GetResponseStream(), Encoding.Default);

			ls_result = sr.ReadToEnd();  // 읽어온 값을 result 변수에 넣는다.
			
			// Closing both the reader and the response releases the HTTP connection.
			sr.Close(); // 닫는다.
			resp.Close();

			return ls_result; // 읽어온 값을 return 한다.
		}

		/// <summary>
		/// close 클릭시 실행
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pictureBoxClose_Click(object sender, System.EventArgs e)
		{
			// This form is the one passed to Application.Run, so closing it ends the message loop
			// and the program.
			this.Close();
		}

		/// <summary>
		/// DB 존재 확인후 프로그램 업그레이드에 대한 DB 필드 추가
		/// </summary>
		private void checkDB()
		{
			string ls_sql = "";

			// Opens the shared connection only if it is closed; each early return and the normal
			// end close it again. Stages are checked from newest to oldest. When a stage's marker
			// column reads 'Y' or 'N', the method returns and the older stages are skipped as
			// well.
			if(oleDbConnection1.State == (ConnectionState.Closed))
			{
				oleDbConnection1.Open();
			}
			
			string ls_return = "";

			ls_return = "0";

			/***********************************************/
			/* 20081006 업데이트에 정상처리 되어있는지 확인 */
			/***********************************************/
			ls_sql =	" select ";
			ls_sql +=	"		tableUpdate20081006 ";
			ls_sql +=	" from ";
			ls_sql +=	"		setupTable ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

			try
			{
				// A missing column or table makes ExecuteScalar throw. An empty setupTable makes
				// it return null, and ToString on that throws. Both cases end in the catch, which
				// means "stage not done". Only the first row's value is read.
				ls_return = oleDbCommand1.ExecuteScalar().ToString();		
			}
			catch(Exception e)
			{
				e.ToString();	// 사용 공간

				ls_return = "0";
			}

			oleDbCommand1.Dispose();

			if(ls_return == "Y" ||
				ls_return == "N")
			{
				oleDbConnection1.Close();

				return;
			}

			/***************************/
			/* oilAmount Float 형으로  */
			/***************************/
			ls_sql =	" alter ";
			// The next six statements turn oilAmount into a float and keep its values: add
			// oilAmount2, copy the values, drop oilAmount, add it back as float, copy the values
			// back, drop oilAmount2. For example, a stored 12 goes to oilAmount2 as 12 and returns
			// to oilAmount as 12.0. These commands are not guarded, so any failure propagates to
			// the caller.
			ls_sql +=	"		table oilTable ";
			ls_sql +=	"	add ";
			ls_sql +=	"		oilAmount2 float default 0";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

			oleDbCommand1.ExecuteNonQuery();

			oleDbCommand1.Dispose();

			/**********************/
			/* oilAmount2 넣기 */
			/**********************/
			ls_sql =	" update ";
			ls_sql +=	"		oilTable ";
			ls_sql +=	" set ";
			ls_sql +=	"		oilAmount2 = oilAmount ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

			oleDbCommand1.ExecuteNonQuery();

			oleDbCommand1.Dispose();

			/*****************/
			/* oilAmount 삭제 */
			/*****************/
			ls_sql =	" alter table oilTable ";
			ls_sql +=	"		drop oilAmount";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

			oleDbCommand1.ExecuteNonQuery();

			oleDbCommand1.Dispose();

			/***************/
			/* oilAmount C */
			/***************/
			ls_sql =	" alter ";
			ls_sql +=	"		table oilTable ";
			ls_sql +=	"	add ";
			ls_sql +=	"		oilAmount float default 0";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

			oleDbCommand1.ExecuteNonQuery();

			oleDbCommand1.Dispose();

			/**********************/
			/* oilAmount2 -> amt  */
			/**********************/
			ls_sql =	" update ";
			ls_sql +=	"		oilTable ";
			ls_sql +=	" set ";
			ls_sql +=	"		oilAmount = oilAmount2 ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

			oleDbCommand1.ExecuteNonQuery();

			oleDbCommand1.Dispose();

			/******************/
			/* oilAmount2 삭제 */
			/******************/
			ls_sql =	" alter table oilTable ";
			ls_sql +=	"		drop oilAmount2";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

			oleDbCommand1.ExecuteNonQuery();

			oleDbCommand1.Dispose();

			// If setupTable does not exist yet, this ALTER fails. The error is shown and the
			// method goes on; the marker is written later by the loop that runs after setupTable
			// is created.
			try
			{
				ls_sql =	" alter ";
				ls_sql +=	"		table setupTable ";
				ls_sql +=	"	add ";
				ls_sql +=	"		tableUpdate20081006 varchar (1) default 'Y'";

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

				oleDbCommand1.ExecuteNonQuery();

				oleDbCommand1.Dispose();

				ls_sql =	" update ";
				ls_sql +=	"		setupTable ";
				ls_sql +=	"	set ";
				ls_sql +=	"		tableUpdate20081006 = 'Y' ";

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

				oleDbCommand1.ExecuteNonQuery();

				oleDbCommand1.Dispose();
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}

			oleDbCommand1.Dispose();

			/***********************************************/
			/* 20080304 업데이트에 정상처리 되어있는지 확인 */
			/***********************************************/
			ls_sql =	" select ";
			ls_sql +=	"		tableUpdate20080304 ";
			ls_sql +=	" from ";
			ls_sql +=	"		setupTable ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

			try
			{
				ls_return = oleDbCommand1.ExecuteScalar().ToString();		
			}
			catch(Exception e)
			{
				e.ToString();	// 사용 공간

				ls_return = "0";
			}

			oleDbCommand1.Dispose();

			if(ls_return == "Y" ||
				ls_return == "N")
			{
				oleDbConnection1.Close();

				return;
			}

			// Adds the oilMemo and b_no columns, then sets them to a blank and zero for all
			// existing rows.
			ls_sql =	" alter ";
			ls_sql +=	"		table oilTable ";
			ls_sql +=	"	add ";
			ls_sql +=	"		oilMemo varchar (100) default 'Y'";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

			oleDbCommand1.ExecuteNonQuery();

			oleDbCommand1.Dispose();

			ls_sql =	" alter ";
			ls_sql +=	"		table oilTable ";
			ls_sql +=	"	add ";
			ls_sql +=	"		b_no int default 0";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

			oleDbCommand1.ExecuteNonQuery();

			oleDbCommand1.Dispose();

			/***************/
			/* 새필드 초기화 */
			/***************/
			ls_sql =	" update ";
			ls_sql +=	"		oilTable ";
			ls_sql +=	"	set ";
			ls_sql +=	"		oilMemo = ' ', ";
			ls_sql +=	"		b_no = 0 ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

			oleDbCommand1.ExecuteNonQuery();

			oleDbCommand1.Dispose();

			try
			{
				ls_sql =	" alter ";
				ls_sql +=	"		table setupTable ";
				ls_sql +=	"	add ";
				ls_sql +=	"		tableUpdate20080304 varchar (1) default 'Y'";

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

				oleDbCommand1.ExecuteNonQuery();

				oleDbCommand1.Dispose();

				ls_sql =	" update ";
				ls_sql +=	"		setupTable ";
				ls_sql +=	"	set ";
				ls_sql +=	"		tableUpdate20080304 = 'Y' ";

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

				oleDbCommand1.ExecuteNonQuery();

				oleDbCommand1.Dispose();
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}

			oleDbCommand1.Dispose();

			// Any error from this insert, such as a missing setupTable, is ignored.
			ls_sql =	" insert into setupTable ";
			ls_sql +=	"		(tableUpdate20080304) ";
			ls_sql +=	"	values ";
			ls_sql +=	"		('Y') ";
			
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

			try
			{
				oleDbCommand1.ExecuteNonQuery();
			}
			catch(Exception e)
			{
				e.ToString();	// 사용 공간
			}

			oleDbCommand1.Dispose();

			/***********************************************/
			/* 20080221 업데이트에 정상처리 되어있는지 확인 */
			/***********************************************/
			ls_sql =	" select ";
			ls_sql +=	"		tableUpdate20080221 ";
			ls_sql +=	" from ";
			ls_sql +=	"		setupTable ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

			// The value is reset so that a failed read counts as "not done" and the creation steps
			// below run.
			ls_return = "";
			ls_return = "0";

			try
			{
				ls_return = oleDbCommand1.ExecuteScalar().ToString();		
			}
			catch(Exception e)
			{
				e.ToString();	// 사용 공간

				ls_return = "0";
			}

			oleDbCommand1.Dispose();

			if(ls_return == "Y" ||
				ls_return == "N")
			{
				oleDbConnection1.Close();

				return;
			}

			/******************/
			/* setup 테이블 */
			/******************/
			ls_sql =	" create table setupTable ";
			// Reached only when none of the three markers is found. Creates setupTable with an
			// identity key and the 20080221 marker column; a creation error is shown, but the
			// insert below still runs and is not guarded.
			ls_sql +=	"		(setup_no int identity(1,1), ";
			ls_sql +=	"		tableUpdate20080221 varchar (1) default 'Y') ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

			try
			{
				oleDbCommand1.ExecuteNonQuery();
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}

			oleDbCommand1.Dispose();

			ls_sql =	" insert into setupTable ";
			ls_sql +=	"		(tableUpdate20080221) ";
			ls_sql +=	"	values ";
			ls_sql +=	"		('Y') ";
			
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

			oleDbCommand1.ExecuteNonQuery();

			oleDbCommand1.Dispose();

			/* 위의 20081006, 20080304 변경은 이번에 마쳤으나 setupTable 이 없어 남기지 못한 표시를 남긴다 */
			foreach(string ls_update in new string[] {"tableUpdate20081006", "tableUpdate20080304"})
			{
				// Adds the two newer marker columns with 'Y', so the next start-up returns at the
				// first check. If either column already exists, ALTER throws and the method stops.
				oleDbCommand1 = new OleDbCommand(" alter table setupTable add " + ls_update + " varchar (1) default 'Y'", oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();

				oleDbCommand1 = new OleDbCommand(" update setupTable set " + ls_update + " = 'Y' ", oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
			}

			/******************/
			/* check 테이블 */
			/******************/
			ls_sql =	" create table checkTable ";
			// This and the next two CREATE TABLE statements run only in the oldest stage and are
			// not guarded, so a table that already exists makes ExecuteNonQuery throw.
			ls_sql +=	"		(c_no int identity(1,1), ";
			ls_sql +=	"		c_type varchar (6) default ' ', ";
			ls_sql +=	"		c_name varchar (40) default ' ', ";
			ls_sql +=	"		c_amount int default 0, ";
			ls_sql +=	"		c_each varchar(10) default ' ', ";
			ls_sql +=	"		carid int default 0) ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

			oleDbCommand1.ExecuteNonQuery();

			oleDbCommand1.Dispose();

			/************************/
			/* check 이력 테이블 */
			/************************/
			ls_sql =	" create table checkHistoryTable ";
			ls_sql +=	"		(h_no int identity(1,1), ";
			ls_sql +=	"		h_date varchar (8) default ' ', ";
			ls_sql +=	"		h_company varchar (40) default ' ', ";
			ls_sql +=	"		h_tel varchar(14) default ' ', ";
			ls_sql +=	"		h_km int default 0, ";
			ls_sql +=	"		h_memo varchar (255) default ' ', ";
			ls_sql +=	"		c_no int default 0) ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

			oleDbCommand1.ExecuteNonQuery();

			oleDbCommand1.Dispose();

			/**********************/
			/* 차계부 리스트에 넣기 */
			/**********************/
			ls_sql =	" create table carOutputTable ";
			ls_sql +=	"		(b_no int identity(1,1), ";
			ls_sql +=	"		carid int default 0, ";
			ls_sql +=	"		b_date varchar (8) default ' ', ";
			ls_sql +=	"		b_type varchar(20) default ' ', ";
			ls_sql +=	"		b_note varchar(50) default ' ', ";
			ls_sql +=	"		b_money int default 0, ";
			ls_sql +=	"		b_km int default 0, ";
			ls_sql +=	"		b_memo varchar (100) default ' ') ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

			oleDbCommand1.ExecuteNonQuery();

			oleDbCommand1.Dispose();

			oleDbConnection1.Close();
		}
		
		/// <summary>
		/// bg 해당 객체에 클릭 이벤트 제어
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pictureBoxBg_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Records where the left button was pressed, in the picture box's own coordinates, as
			// the offset for dragging.
			ipt_desktopLocation = new Point(e.X, e.Y);
		}

		/// <summary>
		/// bg 해당 객체에 마우스 무브 제어
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pictureBoxBg_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				int desktopX, desktopY;
				Point ipt_screenXY = Control.MousePosition;
				// Subtracting the stored offset keeps the grabbed point under the cursor. Pressed
				// at (30,10) with the cursor at screen (500,300), the form moves to (470,290).
				// This runs only while the left button is held.
				desktopX      = ipt_screenXY.X - ipt_desktopLocation.X;
				desktopY      = Control.MousePosition.Y - ipt_desktopLocation.Y;
				this.SetDesktopLocation(desktopX, desktopY);
			}
		}

		/// <summary>
		/// 차량 삭제 버튼 클릭
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonCarDelete_Click(object sender, System.EventArgs e)
		{
			deleteCarInformation();
		}

		/// <summary>
		/// 차량 DB 삭제
		/// </summary>
		void deleteCarInformation()
		{
			// Answering No returns before anything changes.
			if(MessageBox.Show("정말로 삭제하시겠습니까 ? 해당 차량및 해당 차량의 차계부 관련 내역이 모두 지워집니다.", "새봄 차계부", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				return;
			}

			// A row whose row_status is "I" skips the database delete; only the view is reset and
			// the list refreshed.
			if(dw_car_information.GetItemString(1, "row_status") != "I")
			{
				string ls_sql;

				/********************/
				/* carInformation */
				/********************/
				ls_sql =	" delete ";
				ls_sql +=	"		from carInformationTable ";
				ls_sql +=	" where ";
				// OleDb binds '?' placeholders by position, so the "@carid" name given below plays
				// no part in matching.
				ls_sql +=	"		carid = ?";

				oleDbConnection1.Open();

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);

				oleDbCommand1.Parameters.AddWithValue("@carid", dw_car_information.GetItemDouble(1, "carid"));

				oleDbCommand1.ExecuteNonQuery();

				oleDbCommand1.Dispose();

				oleDbConnection1.Close();
			}

			// The view is reset to one new row marked "I", so a later delete skips the database
			// step. makeCarComboList is then called to rebuild the car selection list.
			dw_car_information.Reset();
			dw_car_information.InsertRow(1);
			dw_car_information.SetItemString(1, "row_status", "I");

			labelCarDelete.Visible = false;

			makeCarComboList();

			MessageBox.Show("해당 차량 관련 정보가 삭제되었습니다.", "새봄 차계부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// 차량 저장 버튼 클릭
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonCarSave_Click(object sender, System.EventArgs e)
		{
			// All saving work is done in saveCarInformation.
			saveCarInformation();
		}
	}
}
