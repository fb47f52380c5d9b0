/*
 * Runs a desktop diary: Main reads a stored diary password from an Access database, asks for it
 * when one is set, and only then starts the main form. The form's Load handler reads a memo from a
 * second database, gathers the 37 calendar cells' labels into parallel lists indexed 0 to 36, and
 * draws the current month. Month navigation and the calendar dialog change the shared ii_year and
 * ii_month fields, update the title labels and redraw. SolarToLunar and LunarToSolar convert dates
 * by walking the packed lunar month table _info_array, and both rely on febdays or an explicit
 * assignment to set February's length in the shared static _info_month table first.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data;

namespace TeltaRex
{
	/// <summary>
	/// diaryMainForm에 대한 요약 설명입니다.
	/// </summary>
	public partial class FormDiaryMain : System.Windows.Forms.Form
	{
		
		[STAThread]
		static void Main() 
		{
			// The database file is looked up next to the executable, so the program fails to find
			// it when started from a folder without the file.
			string MDBPath=Application.StartupPath; //application실행경로
			
			System.Data.OleDb.OleDbConnection oledbConnection1=new  System.Data.OleDb.OleDbConnection();
			oledbConnection1.ConnectionString= "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\""+MDBPath+"\\lanrerelDiary.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD; Jet OLEDB:Global Bulk Transactions=1";
			
			System.Data.OleDb.OleDbCommand oledbCommand1=new System.Data.OleDb.OleDbCommand();
			string dbPassword="";
			string query="";
			// Open sits outside the try block, so a missing or locked database file raises out of
			// Main before any form appears.
			if (oledbConnection1.State==ConnectionState.Closed) oledbConnection1.Open();
			query  =" select ";
			query +="		diaryPassword ";
			query +="	from ";
			query +="		diarySetUp ";
			oledbCommand1=new System.Data.OleDb.OleDbCommand(query, oledbConnection1);
			try
			{
				// If the query finds no row, ExecuteScalar returns null and ToString throws; the
				// empty catch swallows that and leaves dbPassword empty, so the program starts
				// without asking for a password.
				dbPassword=oledbCommand1.ExecuteScalar().ToString();
			}
			catch(Exception)
			{
			}
			// A stored single space counts the same as no password at all.
			if(dbPassword==" ") dbPassword="";
			oledbCommand1.Dispose();
			oledbConnection1.Close();

			// The prompt appears only when a non-empty password is stored; the entered text must
			// match it exactly, and on a mismatch Main returns before Application.Run, so the
			// program exits.
			if(dbPassword!="")
			{
				FormCheckPassword frm=new FormCheckPassword();
				frm.ShowDialog();
				if(dbPassword!=frm.getPassword())
				{
					MessageBox.Show("다이어리의 암호가 틀립니다.\r\n\r\n암호를 확인해주십시오.","확인",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}
			}
			
			Application.Run(new FormDiaryMain());
		}

		
		
		private void pictureBoxBg_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Remembers where in the picture box the button went down, in the box's own
			// coordinates, so the move handler can keep that point under the cursor.
			ipt_desktopLocation=new Point(e.X,e.Y);
		}

		private void pictureBoxBg_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button==MouseButtons.Left)
			{
				int X,Y;
				// Subtracting the stored offset from the screen cursor position moves the form
				// with the grab point: grabbing at (10,5) with the cursor at screen (300,200)
				// places the form at (290,195).
				Point p=System.Windows.Forms.Control.MousePosition;
				X=p.X - ipt_desktopLocation.X;
				Y=System.Windows.Forms.Control.MousePosition.Y - ipt_desktopLocation.Y;
				SetDesktopLocation(X,Y);
			}
		}

		private void panelDiary_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			
		}

		private void labelSetCalendar_Click(object sender, System.EventArgs e)
		{
			FormSetCalendar frm=new FormSetCalendar();
			frm.ShowDialog();
			// The year and month change and the calendar is redrawn only when the dialog reports
			// that the user applied a choice; closing it any other way leaves the view unchanged.
			if(frm.checkApply())
			{
				ii_year=frm.getYear();
				ii_month=frm.getMonth();
				labelTitleYear.Text=ii_year.ToString();
				labelTitleMonth.Text=ii_month.ToString();
				makeCalendar();
			}
		}

		/// <summary>
		/// Loads the photo memo from lanrerelData.mdb, a separate file from the password database
		/// used in Main. It then builds the per-cell control lists and draws the current month.
		/// </summary>
		private void FormDiaryMain_Load(object sender, System.EventArgs e)
		{
			// The memo query runs without a try block, so a missing file, missing table or empty
			// table raises out of the Load handler.
			string query;
			string MDBPath=Application.StartupPath; //application실행경로
			
			System.Data.OleDb.OleDbConnection oledbConnection1=new  System.Data.OleDb.OleDbConnection();
			oledbConnection1.ConnectionString= "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\""+MDBPath+"\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin; Jet OLEDB:Global Bulk Transactions=1";
							
			query=" select ";
			query+="		photoMemo ";
			query+="	from ";
			query+="		lanrerelSetupTable ";
			if (oledbConnection1.State==ConnectionState.Closed) oledbConnection1.Open();
			oleDbCommand1=new System.Data.OleDb.OleDbCommand(query, oledbConnection1);
			textBoxMemo.Text=oleDbCommand1.ExecuteScalar().ToString();
			oleDbCommand1.Dispose();
			oledbConnection1.Close();

			// All seven lists are filled in the same cell order, so index i in each list refers to
			// the same calendar cell; checkBoxShowLunar_CheckedChanged depends on that alignment
			// and on each list holding exactly 37 entries.
			ial_dayDate=new ArrayList();
			ial_dayDate.Add(this.dayTitle0);
			ial_dayDate.Add(this.dayTitle1);
			ial_dayDate.Add(this.dayTitle2);
			ial_dayDate.Add(this.dayTitle3);
			ial_dayDate.Add(this.dayTitle4);
			ial_dayDate.Add(this.dayTitle5);
			ial_dayDate.Add(this.dayTitle6);
			ial_dayDate.Add(this.dayTitle7);
			ial_dayDate.Add(this.dayTitle8);
			ial_dayDate.Add(this.dayTitle9);
			ial_dayDate.Add(this.dayTitle10);
			ial_dayDate.Add(this.dayTitle11);
			ial_dayDate.Add(this.dayTitle12);
			ial_dayDate.Add(this.dayTitle13);
			ial_dayDate.Add(this.dayTitle14);
			ial_dayDate.Add(this.dayTitle15);
			ial_dayDate.Add(this.dayTitle16);
			ial_dayDate.Add(this.dayTitle17);
			ial_dayDate.Add(this.dayTitle18);
			ial_dayDate.Add(this.dayTitle19);
			ial_dayDate.Add(this.dayTitle20);
			ial_dayDate.Add(this.dayTitle21);
			ial_dayDate.Add(this.dayTitle22);
			ial_dayDate.Add(this.dayTitle23);
			ial_dayDate.Add(this.dayTitle24);
			ial_dayDate.Add(this.dayTitle25);
			ial_dayDate.Add(this.dayTitle26);
			ial_dayDate.Add(this.dayTitle27);
			ial_dayDate.Add(this.dayTitle28);
			ial_dayDate.Add(this.dayTitle29);
			ial_dayDate.Add(this.dayTitle30);
			ial_dayDate.Add(this.dayTitle31);
			ial_dayDate.Add(this.dayTitle32);
			ial_dayDate.Add(this.dayTitle33);
			ial_dayDate.Add(this.dayTitle34);
			ial_dayDate.Add(this.dayTitle35);
			ial_dayDate.Add(this.dayTitle36);

			ial_dayBg=new ArrayList();
			ial_dayBg.Add(this.dayBg0);
			ial_dayBg.Add(this.dayBg1);
			ial_dayBg.Add(this.dayBg2);
			ial_dayBg.Add(this.dayBg3);
			ial_dayBg.Add(this.dayBg4);
			ial_dayBg.Add(this.dayBg5);
			ial_dayBg.Add(this.dayBg6);
			ial_dayBg.Add(this.dayBg7);
			ial_dayBg.Add(this.dayBg8);
			ial_dayBg.Add(this.dayBg9);
			ial_dayBg.Add(this.dayBg10);
			ial_dayBg.Add(this.dayBg11);
			ial_dayBg.Add(this.dayBg12);
			ial_dayBg.Add(this.dayBg13);
			ial_dayBg.Add(this.dayBg14);
			ial_dayBg.Add(this.dayBg15);
			ial_dayBg.Add(this.dayBg16);
			ial_dayBg.Add(this.dayBg17);
			ial_dayBg.Add(this.dayBg18);
			ial_dayBg.Add(this.dayBg19);
			ial_dayBg.Add(this.dayBg20);
			ial_dayBg.Add(this.dayBg21);
			ial_dayBg.Add(this.dayBg22);
			ial_dayBg.Add(this.dayBg23);
			ial_dayBg.Add(this.dayBg24);
			ial_dayBg.Add(this.dayBg25);
			ial_dayBg.Add(this.dayBg26);
			ial_dayBg.Add(this.dayBg27);
			ial_dayBg.Add(this.dayBg28);
			ial_dayBg.Add(this.dayBg29);
			ial_dayBg.Add(this.dayBg30);
			ial_dayBg.Add(this.dayBg31);
			ial_dayBg.Add(this.dayBg32);
			ial_dayBg.Add(this.dayBg33);
			ial_dayBg.Add(this.dayBg34);
			ial_dayBg.Add(this.dayBg35);
			ial_dayBg.Add(this.dayBg36);				
			
			ial_dayIcon=new ArrayList();
			ial_dayIcon.Add(this.labelIcon2_0);
			ial_dayIcon.Add(this.labelIcon2_1);
			ial_dayIcon.Add(this.labelIcon2_2);
			ial_dayIcon.Add(this.labelIcon2_3);
			ial_dayIcon.Add(this.labelIcon2_4);
			ial_dayIcon.Add(this.labelIcon2_5);
			ial_dayIcon.Add(this.labelIcon2_6);
			ial_dayIcon.Add(this.labelIcon2_7);
			ial_dayIcon.Add(this.labelIcon2_8);
			ial_dayIcon.Add(this.labelIcon2_9);
			ial_dayIcon.Add(this.labelIcon2_10);
			ial_dayIcon.Add(this.labelIcon2_11);
			ial_dayIcon.Add(this.labelIcon2_12);
			ial_dayIcon.Add(this.labelIcon2_13);
			ial_dayIcon.Add(this.labelIcon2_14);
			ial_dayIcon.Add(this.labelIcon2_15);
			ial_dayIcon.Add(this.labelIcon2_16);
			ial_dayIcon.Add(this.labelIcon2_17);
			ial_dayIcon.Add(this.labelIcon2_18);
			ial_dayIcon.Add(this.labelIcon2_19);
			ial_dayIcon.Add(this.labelIcon2_20);
			ial_dayIcon.Add(this.labelIcon2_21);
			ial_dayIcon.Add(this.labelIcon2_22);
			ial_dayIcon.Add(this.labelIcon2_23);
			ial_dayIcon.Add(this.labelIcon2_24);
			ial_dayIcon.Add(this.labelIcon2_25);
			ial_dayIcon.Add(this.labelIcon2_26);
			ial_dayIcon.Add(this.labelIcon2_27);
			ial_dayIcon.Add(this.labelIcon2_28);
			ial_dayIcon.Add(this.labelIcon2_29);
			ial_dayIcon.Add(this.labelIcon2_30);
			ial_dayIcon.Add(this.labelIcon2_31);
			ial_dayIcon.Add(this.labelIcon2_32);
			ial_dayIcon.Add(this.labelIcon2_33);
			ial_dayIcon.Add(this.labelIcon2_34);
			ial_dayIcon.Add(this.labelIcon2_35);
			ial_dayIcon.Add(this.labelIcon2_36);
			
			ial_dayLunar=new ArrayList();
			ial_dayLunar.Add(this.labelLunar0);
			ial_dayLunar.Add(this.labelLunar1);
			ial_dayLunar.Add(this.labelLunar2);
			ial_dayLunar.Add(this.labelLunar3);
			ial_dayLunar.Add(this.labelLunar4);
			ial_dayLunar.Add(this.labelLunar5);
			ial_dayLunar.Add(this.labelLunar6);
			ial_dayLunar.Add(this.labelLunar7);
			ial_dayLunar.Add(this.labelLunar8);
			ial_dayLunar.Add(this.labelLunar9);
			ial_dayLunar.Add(this.labelLunar10);
			ial_dayLunar.Add(this.labelLunar11);
			ial_dayLunar.Add(this.labelLunar12);
			ial_dayLunar.Add(this.labelLunar13);
			ial_dayLunar.Add(this.labelLunar14);
			ial_dayLunar.Add(this.labelLunar15);
			ial_dayLunar.Add(this.labelLunar16);
			ial_dayLunar.Add(this.labelLunar17);
			ial_dayLunar.Add(this.labelLunar18);
			ial_dayLunar.Add(this.labelLunar19);
			ial_dayLunar.Add(this.labelLunar20);
			ial_dayLunar.Add(this.labelLunar21);
			ial_dayLunar.Add(this.labelLunar22);
			ial_dayLunar.Add(this.labelLunar23);
			ial_dayLunar.Add(this.labelLunar24);
			ial_dayLunar.Add(this.labelLunar25);
			ial_dayLunar.Add(this.labelLunar26);
			ial_dayLunar.Add(this.labelLunar27);
			ial_dayLunar.Add(this.labelLunar28);
			ial_dayLunar.Add(this.labelLunar29);
			ial_dayLunar.Add(this.labelLunar30);
			ial_dayLunar.Add(this.labelLunar31);
			ial_dayLunar.Add(this.labelLunar32);
			ial_dayLunar.Add(this.labelLunar33);
			ial_dayLunar.Add(this.labelLunar34);
			ial_dayLunar.Add(this.labelLunar35);
			ial_dayLunar.Add(this.labelLunar36);
			
			ial_dayMemo1=new ArrayList();
			ial_dayMemo1.Add(this.labelMemo1_0);
			ial_dayMemo1.Add(this.labelMemo1_1);
			ial_dayMemo1.Add(this.labelMemo1_2);
			ial_dayMemo1.Add(this.labelMemo1_3);
			ial_dayMemo1.Add(this.labelMemo1_4);
			ial_dayMemo1.Add(this.labelMemo1_5);
			ial_dayMemo1.Add(this.labelMemo1_6);
			ial_dayMemo1.Add(this.labelMemo1_7);
			ial_dayMemo1.Add(this.labelMemo1_8);
			ial_dayMemo1.Add(this.labelMemo1_9);
			ial_dayMemo1.Add(this.labelMemo1_10);
			ial_dayMemo1.Add(this.labelMemo1_11);
			ial_dayMemo1.Add(this.labelMemo1_12);
			ial_dayMemo1.Add(this.labelMemo1_13);
			ial_dayMemo1.Add(this.labelMemo1_14);
			ial_dayMemo1.Add(this.labelMemo1_15);
			ial_dayMemo1.Add(this.labelMemo1_16);
			ial_dayMemo1.Add(this.labelMemo1_17);
			ial_dayMemo1.Add(this.labelMemo1_18);
			ial_dayMemo1.Add(this.labelMemo1_19);
			ial_dayMemo1.Add(this.labelMemo1_20);
			ial_dayMemo1.Add(this.labelMemo1_21);
			ial_dayMemo1.Add(this.labelMemo1_22);
			ial_dayMemo1.Add(this.labelMemo1_23);
			ial_dayMemo1.Add(this.labelMemo1_24);
			ial_dayMemo1.Add(this.labelMemo1_25);
			ial_dayMemo1.Add(this.labelMemo1_26);
			ial_dayMemo1.Add(this.labelMemo1_27);
			ial_dayMemo1.Add(this.labelMemo1_28);
			ial_dayMemo1.Add(this.labelMemo1_29);
			ial_dayMemo1.Add(this.labelMemo1_30);
			ial_dayMemo1.Add(this.labelMemo1_31);
			ial_dayMemo1.Add(this.labelMemo1_32);
			ial_dayMemo1.Add(this.labelMemo1_33);
			ial_dayMemo1.Add(this.labelMemo1_34);
			ial_dayMemo1.Add(this.labelMemo1_35);
			ial_dayMemo1.Add(this.labelMemo1_36);
			
			ial_dayMemo2=new ArrayList();
			ial_dayMemo2.Add(this.labelMemo2_0);
			ial_dayMemo2.Add(this.labelMemo2_1);
			ial_dayMemo2.Add(this.labelMemo2_2);
			ial_dayMemo2.Add(this.labelMemo2_3);
			ial_dayMemo2.Add(this.labelMemo2_4);
			ial_dayMemo2.Add(this.labelMemo2_5);
			ial_dayMemo2.Add(this.labelMemo2_6);
			ial_dayMemo2.Add(this.labelMemo2_7);
			ial_dayMemo2.Add(this.labelMemo2_8);
			ial_dayMemo2.Add(this.labelMemo2_9);
			ial_dayMemo2.Add(this.labelMemo2_10);
			ial_dayMemo2.Add(this.labelMemo2_11);
			ial_dayMemo2.Add(this.labelMemo2_12);
			ial_dayMemo2.Add(this.labelMemo2_13);
			ial_dayMemo2.Add(this.labelMemo2_14);
			ial_dayMemo2.Add(this.labelMemo2_15);
			ial_dayMemo2.Add(this.labelMemo2_16);
			ial_dayMemo2.Add(this.labelMemo2_17);
			ial_dayMemo2.Add(this.labelMemo2_18);
			ial_dayMemo2.Add(this.labelMemo2_19);
			ial_dayMemo2.Add(this.labelMemo2_20);
			ial_dayMemo2.Add(this.labelMemo2_21);
			ial_dayMemo2.Add(this.labelMemo2_22);
			ial_dayMemo2.Add(this.labelMemo2_23);
			ial_dayMemo2.Add(this.labelMemo2_24);
			ial_dayMemo2.Add(this.labelMemo2_25);
			ial_dayMemo2.Add(this.labelMemo2_26);
			ial_dayMemo2.Add(this.labelMemo2_27);
			ial_dayMemo2.Add(this.labelMemo2_28);
			ial_dayMemo2.Add(this.labelMemo2_29);
			ial_dayMemo2.Add(this.labelMemo2_30);
			ial_dayMemo2.Add(this.labelMemo2_31);
			ial_dayMemo2.Add(this.labelMemo2_32);
			ial_dayMemo2.Add(this.labelMemo2_33);
			ial_dayMemo2.Add(this.labelMemo2_34);
			ial_dayMemo2.Add(this.labelMemo2_35);
			ial_dayMemo2.Add(this.labelMemo2_36);
			
			ial_dayMemo3=new ArrayList();
			ial_dayMemo3.Add(this.labelMemo3_0);
			ial_dayMemo3.Add(this.labelMemo3_1);
			ial_dayMemo3.Add(this.labelMemo3_2);
			ial_dayMemo3.Add(this.labelMemo3_3);
			ial_dayMemo3.Add(this.labelMemo3_4);
			ial_dayMemo3.Add(this.labelMemo3_5);
			ial_dayMemo3.Add(this.labelMemo3_6);
			ial_dayMemo3.Add(this.labelMemo3_7);
			ial_dayMemo3.Add(this.labelMemo3_8);
			ial_dayMemo3.Add(this.labelMemo3_9);
			ial_dayMemo3.Add(this.labelMemo3_10);
			ial_dayMemo3.Add(this.labelMemo3_11);
			ial_dayMemo3.Add(this.labelMemo3_12);
			ial_dayMemo3.Add(this.labelMemo3_13);
			ial_dayMemo3.Add(this.labelMemo3_14);
			ial_dayMemo3.Add(this.labelMemo3_15);
			ial_dayMemo3.Add(this.labelMemo3_16);
			ial_dayMemo3.Add(this.labelMemo3_17);
			ial_dayMemo3.Add(this.labelMemo3_18);
			ial_dayMemo3.Add(this.labelMemo3_19);
			ial_dayMemo3.Add(this.labelMemo3_20);
			ial_dayMemo3.Add(this.labelMemo3_21);
			ial_dayMemo3.Add(this.labelMemo3_22);
			ial_dayMemo3.Add(this.labelMemo3_23);
			ial_dayMemo3.Add(this.labelMemo3_24);
			ial_dayMemo3.Add(this.labelMemo3_25);
			ial_dayMemo3.Add(this.labelMemo3_26);
			ial_dayMemo3.Add(this.labelMemo3_27);
			ial_dayMemo3.Add(this.labelMemo3_28);
			ial_dayMemo3.Add(this.labelMemo3_29);
			ial_dayMemo3.Add(this.labelMemo3_30);
			ial_dayMemo3.Add(this.labelMemo3_31);
			ial_dayMemo3.Add(this.labelMemo3_32);
			ial_dayMemo3.Add(this.labelMemo3_33);
			ial_dayMemo3.Add(this.labelMemo3_34);
			ial_dayMemo3.Add(this.labelMemo3_35);
			ial_dayMemo3.Add(this.labelMemo3_36);
									

			// The view opens on the current system year and month.
			ii_year=DateTime.Now.Year;
			ii_month=DateTime.Now.Month;
			labelTitleYear.Text=ii_year.ToString();
			labelTitleMonth.Text=ii_month.ToString();
			makeCalendar();
			
			
			setToday();

		}

		/// <summary>
		/// Maps an English DayOfWeek name to a column number, Sunday being 0 and Saturday 6; any
		/// other string gives -1.
		/// </summary>
		private int getWeek(string as_str)
		{
			 
			switch(as_str)
			{
				 
				case "Sunday" : return 0;
				case "Monday" : return 1;
				case "Tuesday" : return 2;
				case "Wednesday" : return 3;
				case "Thursday" : return 4;
				case "Friday" : return 5;
				case "Saturday" : return 6;
			}
			return -1;
		}

		/// <summary>
		/// Maps an English DayOfWeek name to its one-letter Korean abbreviation; any other string
		/// gives an empty string.
		/// </summary>
		private string getWeekKor(string as_str)
		{

			switch(as_str)
			{
				case "Sunday" : return "일";
				case "Monday" : return "월";
				case "Tuesday" : return "화";
				case "Wednesday" : return "수";
				case "Thursday" : return "목";
				case "Friday" : return "금";
				case "Saturday" : return "토";
			}
			return "";

		}

		/// <summary>
		/// Returns the weekday of the selected ii_year, ii_month and ii_day, Sunday being 0; a day
		/// number that does not exist in that month makes the DateTime constructor throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		public int getSelectedWeek()
		{
			

			DateTime dt=new DateTime(ii_year,ii_month,ii_day);
			// DayOfWeek.ToString gives the English enum name whatever the culture, so matching
			// English names in the switch is reliable.
			string str=dt.DayOfWeek.ToString();
			
			switch(str)
			{
				case "Sunday" : 
					return 0;
				case "Monday" : 
					return 1;
				case "Tuesday" : 
					return 2;
				case "Wednesday" : 
					return 3;
				case "Thursday" : 
					return 4;
				case "Friday" : 
					return 5;
				case "Saturday" : 
					return 6;
			}
			return -1;	
			
		}

		public void setToday()
		{

		}

		/// <summary>
		/// 해당년도의 2월의 일수를 구한다, 윤년이면 29리턴 아니면 28리턴
		/// </summary>
		/// <param name="y"></param>
		private static void febdays(int y) 
		{
			_info_month[1] = 28;
			// This is the Gregorian leap rule: 2024 and 2000 give 29, while 1900 is divisible by
			// 100 but not by 400 and gives 28.
			if (y % 4 == 0 && (y % 100 != 0 || y % 400 == 0))
			{
				_info_month[1] = 29;
			}
		}

		private bool SolarToLunar(int Year, int Month, int Day, ref lunar_t lunar)
		{
			
			// The lunar table covers 1841 to 2043 only, which matches the 203 entries of i_days;
			// out-of-range input shows a message and returns false, leaving lunar unchanged.
			if (Year < 1841 || 2043 < Year) 
			{
				MessageBox.Show("음력 관련 년도는 1841 ~ 2043 년까지만 지원합니다.","알림");
				return false;
			}
			if (Month < 1 || 12 < Month) 
			{
				MessageBox.Show("1 ~ 12 사이 월을 입력하세요.","알림");
				return false;
			}

			// February's length is set before the day check, so 29 February is accepted only in
			// leap years.
			febdays(Year);
			if (Day < 1 || _info_month[Month - 1] < Day) 
			{
				MessageBox.Show("1 ~ " + _info_month[Month - 1].ToString() + " 사이의 날짜를 입력하십시오.","알림" + Day.ToString());
				return false;
			}

			int ii; 
			int _day = 0;
			int tmpDay=0;
			int jj = 0;
			int kk = 0;
			int lday = 0;
			
			int year1 = Year;
			int month1 = Month;
			int day1 = Day;
			long m_date1, date_plus,Date1; 
			// Holds the total lunar day count of each year from 1841 onward, one slot per
			// supported year.
			int [] i_days = new int[203];
			int h_ddi,day,WeekDay1,Gan1,Gee,cGan1;
			bool isyoondal = false;

			/* 1841-01-01 to julian */
			date_plus = 672069; /* 이 값은 실행중에는 변하지 않는다. */
							/* 1841-01-01 날짜까지 계산한 값 */
				
			m_date1 = (year1 - 1) * 365
					+ (year1 - 1) / 4
					- (year1 - 1) / 100
					+ (year1 - 1) / 400
					+ day1;  /* 월.일 검산용. */
					
			// After this loop m_date1 is a running day count in which 0001-01-01 is 1; for
			// 2000-03-01 it is 730119 + 1 + 31 + 29 = 730180.
			for (ii = 0; ii < month1 - 1; ii++) 
			{
				m_date1 += _info_month[ii];     /* 월 일수 */
			}
			// Turns the absolute day count into a 1-based offset measured from the base value in
			// date_plus, so that it can be consumed year by year from the lunar table.
			Date1 = m_date1 - date_plus + 1;

			// Table codes 1 and 2 are ordinary months of 29 and 30 days; codes 3 to 6 are a month
			// followed by a leap month, giving 58, 59, 59 or 60 days in total.
			for (ii = 0; ii <= year1 - 1841; ii++) 
			{
				i_days[ii] = 0;
				for (jj = 0; jj < 12; jj++) 
				{
					switch (_info_array[ii , jj])
					{
						case 1: _day = 29;
							break;

						case 2 : _day = 30;
							break;

						case 3: _day = 58;
							break;

						case 4: _day = 59;
							break;

						case 5: _day = 59;
							break;

						case 6: _day = 60;
							break;
					}
					i_days[ii] += _day;
				}
			}
			kk = 0;

			// Removes whole lunar years until the remaining offset falls inside year kk; kk is
			// then an index into the table, with 0 standing for 1841.
			while (Date1 > i_days[kk]) 
			{
				Date1 -= i_days[kk];  /* 음력 년도의 날짜수 */
				kk = kk + 1;
			}
					
			jj = 0;
			for(;;)
			{
			
				// For an ordinary month, 28 plus the code gives its length, so code 1 is 29 and
				// code 2 is 30; the loop moves on only while the offset exceeds that length.
				if (_info_array[kk , jj] <= 2)  /* 총 음력 일수로 */
				{
					_day = _info_array[kk , jj] + 28;
					if (Date1 > _day )
					{
						Date1 -= _day;
						jj++;
						continue;
					}
					break;
				}

				// A leap-pair code is split into the ordinary month's length tmpDay and the
				// following leap month's length lday.
				switch (_info_array[kk , jj])
				{
					case 3: tmpDay = 29;
						lday   = 29;
						break;

					case 4: tmpDay = 29;
						lday   = 30;
						break;

					case 5: tmpDay = 30;
						lday   = 29;
						break;

					case 6: tmpDay   = 30;
						lday   = 30;
						break;
				}

				// If the offset runs past the ordinary month but not past the leap month that
				// follows it, the date lies in the leap month and isyoondal is set; otherwise the
				// loop moves on to the next table column.
				if (Date1 > tmpDay )  /* 평달인가를 체크 */
				{
					Date1 -= tmpDay;
					if (Date1 > lday )
					{
						Date1 -= lday;
						jj++;
						continue;
					}
					isyoondal = true;
				}
				break;
			}
			// kk turns from a table index into the lunar year number, and jj turns from a
			// zero-based column into a 1-based lunar month.
			kk += 1841;
			jj=jj+1;

			/* 음력 월 체크 */

			day=(Year%400==0 || Year%100!=0 || Year%4==0)? (int)Date1:(int)Date1-1;

			// The remainder by 7 of the absolute day count gives the weekday with Sunday as 0;
			// 730180 % 7 is 3, which matches DayOfWeek.Wednesday for 2000-03-01.
			WeekDay1 = (int)m_date1 % 7;
			// The day's positions in cycles of 10 and 12 come from the same day count with fixed
			// shifts of 4 and 2; the year's positions use the lunar year with shifts of 6 and 8,
			// so 2024 gives 0 and 4.
			Gan1 = (int)(m_date1 + 4) % 10;
			Gee = (int)(m_date1 + 2) % 12;
			h_ddi = (kk + 6) % 10 ;
			cGan1 = (kk + 8) % 12;
			lunar.day=day;
			lunar.h_ddi=_info_ddi[cGan1].ToString();
			lunar.h_day1=_info_week[WeekDay1].ToString();
			lunar.h_day2=_info_gan[Gan1].ToString();
			lunar.h_day2+=_info_gee[Gee].ToString();
			lunar.h_year=_info_gan[h_ddi].ToString();
			lunar.h_year+=_info_gee[cGan1].ToString();
			lunar.c_day1=_info_week2[WeekDay1].ToString();
			lunar.c_day2=_info_gan2[Gan1].ToString();
			lunar.c_day2+=_info_gee2[Gee].ToString();
			lunar.c_year=_info_gan2[h_ddi].ToString();
			lunar.c_year+=_info_gee2[cGan1].ToString();
			lunar.isyoondal=isyoondal;
			lunar.month=jj;
			// year_dangi is the solar year plus a fixed 2333, so 2024 gives 4357.
			lunar.year_dangi=(year1 + 2333);
			lunar.year_lunar=kk;
			lunar.dayofweek=WeekDay1;
			return true;
		}

		/// <summary>
		/// Converts a lunar date, with Leaf asking for the leap month, back to a solar date; it
		/// returns false with a message box on invalid input and fills solar only on success.
		/// </summary>
		private bool LunarToSolar(int Year, int Month, int Day,bool Leaf,ref solar_t solar)
		{
			if (Year < 1841 || 2043 < Year) 
			{
				MessageBox.Show("음력 관련 년도는 1841 ~ 2043 년까지만 지원합니다.","알림");
				return false;
			}
			if (Month < 1 || 12 < Month) 
			{
				MessageBox.Show("1 ~ 12 사이의 월을 입력하세요.","알림");
				return false;
			}
			
			int year1=Year,month1=Month;
			int ldmax=0;
			int ii = year1 - 1841;
			int kk=month1 - 1;
			int isyoondal = 0;
			// Leaf counts only when the table marks this month as having a leap month (code above
			// 2); for an ordinary month a leap request is silently treated as ordinary.
			if (_info_array[ii, kk] > 2) 
			{
				if (Leaf) 
				{
					isyoondal = 1;
				}
				else 
				{
					isyoondal = 0;
				}
			}
			// ldmax is the valid day range for the chosen month: for a leap month it is the second
			// half of the pair (3 and 5 give 29, 4 and 6 give 30), otherwise it is the ordinary
			// month's length.
			if(isyoondal==1)
				{
					switch(_info_array[ii,kk])
						{
						case 3 :
						case 5 :
							ldmax=29;
							break;
						case 4 :
						case 6 :
							ldmax=30;
							break;
						}
				}
			else
				{
				switch(_info_array[ii,kk])
					{
					case 1 : 
					case 3 :
					case 4 :
						ldmax=29;
							break;
					case 2 :
					case 5 :
					case 6 :
						ldmax=30;
							break;
					}
				}
				if (Day < 1 || ldmax < Day ) 
				{
					MessageBox.Show("1 ~ " + ldmax.ToString() + " 사이의 날짜를 입력하십시오.","알림");
					return false;
				}

			int day1=Day; 
			long Date1 = 0;
			int i, j, jj, kk_;
			int year_val, day3, yoon;
			long m_date1;
			int h_day;
							
			// Sums the lunar days of every full table year before the requested year, using the
			// same code lengths as SolarToLunar.
			for (i = 0; i < ii; i++) 
			{
				for (j = 0; j < 12; j++) 
				{
					switch (_info_array[i,j])
					{
						case 1: Date1 += 29;
							break;

						case 2 : Date1 += 30;
							break;

						case 3: Date1 += 58;
							break;

						case 4: Date1 += 59;
							break;

						case 5: Date1 += 59;
							break;

						case 6: Date1 += 60;
							break;
					}
				}
			}
			// Adds the requested year's months that come before the target month, including any
			// leap months that follow them.
			for (j = 0; j < kk; j++) 
			{
				switch (_info_array[ii,j])
				{
					case 1: Date1 += 29;
						break;

					case 2 : Date1 += 30;
						break;

					case 3: Date1 += 58;
						break;

					case 4: Date1 += 59;
						break;

					case 5: Date1 += 59;
						break;

					case 6: Date1 += 60;
						break;
				}
			}

			// Choosing the leap month also skips over the ordinary month of the same number, whose
			// length is 29 for codes 3 and 4 and 30 for codes 5 and 6.
			if (isyoondal == 1) 
			{
				switch (_info_array[ii,kk])
				{
					case 3 : Date1 += 29;
						break;

					case 4 : Date1 += 29;
						break;

					case 5 : Date1 += 30;
						break;

					case 6 : Date1 += 30;
						break;
				}
			}

			/* 음력 날짜 대입 */

			Date1 += day1+22;

			// Consumes whole Gregorian years from 1841 on; on exit year1 is the solar year and
			// year_val is that year's length, 365 or 366.
			year1=1840;
			for(;;)
			{
				year1=year1+1;
				if(year1%4==0 && (year1 % 100 != 0 || year1%400==0))
					yoon=1;
				else
					yoon=0;

				if(yoon!=0)
					year_val=366;                       /*만일 윤이면 366일이구 평달이면 365일임. */
				else
					year_val=365;
				if(Date1>year_val)
					Date1=Date1-year_val; /* 날짜계산 */
				else
					break;	
			}

			// Derives February from the year length: 366 - 337 = 29 and 365 - 337 = 28, so the
			// shared month table fits the found year.
			_info_month[1] = year_val - 337;          /*양력의 2월 일수를 계산 */

			kk_ = 0;
			// Walks the solar months, subtracting each length until the rest fits; kk_ ends as the
			// 1-based month and the rest as the day.
			for ( jj = 0; jj < 13 ; jj++) 
			{
				kk_+= 1;
				if ( Date1 > _info_month[kk_-1]) 
				{
					Date1 -= _info_month[kk_-1];             /*날짜계산 */
				}
				else
					break;
			}

			month1=kk_;
			day3=(int)Date1;
			// Rebuilds the same absolute day count as SolarToLunar so that the weekday below uses
			// the same rule, Sunday being 0.
			Date1=(year1-1)*365+(year1-1)/4-(year1-1)/100+(year1-1)/400;
			for (ii= 0; ii < month1 - 1; ii++) 
			{
				Date1 += _info_month[ii];
			}
			Date1 += day3;
			
			/* 요일을 체크 */

				m_date1 = Date1;
				
				h_day = (int)m_date1 % 7;

				solar.year=year1;
				solar.month=month1;
				solar.day=day3;
				solar.dayofweek=h_day;

				return true;
		}

		/// <summary>
		/// Same mapping as getWeek, with the fallback of -1 written as a default case.
		/// </summary>
		private int getWeekInt(string as_weekName)
		{
			switch(as_weekName)
			{
				case "Sunday" : return 0;
				case "Monday" : return 1;
				case "Tuesday" : return 2;
				case "Wednesday" : return 3;
				case "Thursday" : return 4;
				case "Friday" : return 5;
				case "Saturday" : return 6;
				default : return -1;

			}
		}

		private void checkBoxShowLunar_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only cells whose background label is visible are changed; the lunar labels of hidden
			// cells keep their current state.
			for(int i=0;i<=36;i++)
			{
				if(((Label)ial_dayBg[i]).Visible)
				{
					if(checkBoxShowLunar.Checked) 
						((Label)ial_dayLunar[i]).Visible=true;
					else
						((Label)ial_dayLunar[i]).Visible=false;
				}
			}
		}

		private void labelNextMonth_Click(object sender, System.EventArgs e)
		{
			// Stepping past December wraps to January of the next year, for example 2023-12 to
			// 2024-1.
			ii_month++;
			if(ii_month>12)
			{
				ii_month=1;
				ii_year++;
			}
			labelTitleYear.Text=ii_year.ToString();
			labelTitleMonth.Text=ii_month.ToString();
			makeCalendar();

		}

		private void labelPrevMonth_Click(object sender, System.EventArgs e)
		{
			// Stepping back from January wraps to December of the previous year, for example
			// 2024-1 to 2023-12.
			ii_month--;
			if(ii_month==0)
			{
				ii_month=12;
				ii_year--;
			}
			labelTitleYear.Text=ii_year.ToString();
			labelTitleMonth.Text=ii_month.ToString();
			makeCalendar();

		}

	}
}
