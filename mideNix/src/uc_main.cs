/*
 * Builds the main dashboard in its constructor: a photo, memo text, the settlement period's income
 * and expense totals, and the progress of active purpose funds, all read from lanrerelData.mdb
 * through one OLE DB connection. Almost every query goes through scalar, which opens and closes
 * the connection on each call and returns "" on any error, so a failed read shows as 0 instead of
 * throwing. Menu screens are hosted one at a time through showScreen and closeScreen, and closing
 * a screen rereads the totals.
 */
namespace mideNix
{
	using System;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
	using System.Data.OleDb;

	/// <summary>
	/// 유리트 메인 화면: 메인 현황판(사진, 이번달 목표, 결산 기간 수입/지출, 목적 자금)과
	/// 메뉴에서 고른 화면 하나를 직접 자식으로 담습니다. 화면들은 this.Parent 를 uc_main 으로 씁니다.
	/// </summary>
	public class uc_main : System.Windows.Forms.UserControl
	{
		private static string is_storageLocation = "C";
		/// <summary>
		/// Because this is static, constructing another uc_main replaces the user id that getUserID
		/// returns on every instance.
		/// </summary>
		private static string is_userID = "";
		private string is_nowDay = "";
		private Control ic_screen;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.PictureBox pictureBoxPhoto;
		private System.Windows.Forms.Label labelMemo;
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.Label labelHopePurpose;

		public event System.EventHandler propertySetting;

		public uc_main(string as_userID)
		{
			is_userID = as_userID;
			this.BackColor = Color.White;
			this.Size = new Size(1187, 555);
			this.pictureBoxPhoto = new PictureBox();
			this.pictureBoxPhoto.Location = new Point(20, 20);
			this.pictureBoxPhoto.Size = new Size(320, 240);
			this.pictureBoxPhoto.SizeMode = PictureBoxSizeMode.Zoom;
			this.labelMemo = new Label();
			this.labelMemo.Location = new Point(360, 20);
			this.labelMemo.Size = new Size(700, 60);
			this.labelMemo.Font = new Font(this.Font.FontFamily, 14F);
			this.labelStatus = new Label();
			this.labelStatus.Location = new Point(360, 90);
			this.labelStatus.Size = new Size(700, 80);
			this.labelHopePurpose = new Label();
			this.labelHopePurpose.Location = new Point(360, 180);
			this.labelHopePurpose.Size = new Size(700, 200);
			this.Controls.AddRange(new Control[] { pictureBoxPhoto, labelMemo, labelStatus, labelHopePurpose });

			// getStorageFolder is static, so it can be used here while the instance is still being
			// built; with the default "C", the database is read from the startup folder.
			this.oleDbConnection1 = new OleDbConnection("Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + getStorageFolder() + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1");
			this.Load += new System.EventHandler(this.uc_main_Load);
		}

		private void uc_main_Load(object sender, System.EventArgs e)
		{
			loadPhotoMemo(1);
			loadPhotoMemo(2);
			setStatus();
			setHopePurpose();
		}

		/// <summary> "C" 는 프로그램 폴더, 그 밖의 값은 자료 폴더 자체입니다. </summary>
		public static string getStorageLocation()
		{
			return is_storageLocation;
		}

		private static string getStorageFolder()
		{
			return is_storageLocation == "C" ? Application.StartupPath : is_storageLocation;
		}

		public string getUserID()
		{
			return is_userID;
		}

		/// <summary> 메뉴에서 고른 화면을 현황판 위에 하나만 띄웁니다. 이전 화면은 닫습니다. </summary>
		public void showScreen(Control ac_screen)
		{
			// Any screen already shown is disposed first, so at most one menu screen is a child at
			// a time.
			closeScreen();
			ic_screen = ac_screen;
			ic_screen.Location = new Point(0, 0);
			this.Controls.Add(ic_screen);
			ic_screen.BringToFront();
		}

		public Control getScreen()
		{
			return ic_screen;
		}

		/// <summary> 화면을 닫고 메인 현황판으로 돌아갑니다. </summary>
		public void closeScreen()
		{
			if ( ic_screen == null ) return;
			// 화면의 처리기(VisibleChanged 등)가 아직 uc_main 에 담긴 채로 돌도록 먼저 숨기고 나서 떼어냅니다.
			ic_screen.Hide();
			this.Controls.Remove(ic_screen);
			// The screen is disposed, not kept, so reopening it needs a new instance; setStatus
			// then rereads the totals in case the screen changed data.
			ic_screen.Dispose();
			ic_screen = null;
			setStatus();
		}

		public string getNowDay()
		{
			// The value is cached on the first call, so the day stays fixed for this control's
			// lifetime, even past midnight.
			if ( is_nowDay == "" ) is_nowDay = DateTime.Now.ToString("yyyyMMdd");
			return is_nowDay;
		}

		/// <summary>
		/// 결산 시작일(settleStartDay, 말일은 32 또는 "말")에 맞춘, 오늘이 든 한달 결산 기간의 시작일.
		/// </summary>
		public string getSettleDayFrom()
		{
			return getSettleFrom().ToString("yyyyMMdd");
		}

		public string getSettleDayTo()
		{
			DateTime ldt_from = getSettleFrom();
			// This relies on getSettleFrom having just set ii_settleDay. Example: with a settle
			// day of 25 and today the 10th, the period starts on the 25th of last month; the first
			// day of that month plus one month, through settleStart, gives the 25th of this month,
			// and one day less gives the 24th.
			return settleStart(new DateTime(ldt_from.Year, ldt_from.Month, 1).AddMonths(1)).AddDays(-1).ToString("yyyyMMdd");
		}

		private int ii_settleDay = 1;

		private DateTime settleStart(DateTime adt_month)
		{
			// The day is clamped to the month's length, so 32 (from "말"), or 31 in a 30-day month,
			// falls on the last day.
			return new DateTime(adt_month.Year, adt_month.Month, Math.Min(ii_settleDay, DateTime.DaysInMonth(adt_month.Year, adt_month.Month)));
		}

		private DateTime getSettleFrom()
		{
			string ls_day = scalar(" select settleStartDay from lanrerelSetupTable ");
			// An empty, non-numeric or below-1 value, including the "" that scalar returns on
			// error, falls back to 1.
			if ( ls_day == "말" ) ii_settleDay = 32;
			else if ( !int.TryParse(ls_day, out ii_settleDay) || ii_settleDay < 1 ) ii_settleDay = 1;

			DateTime ldt_now = DateTime.ParseExact(getNowDay(), "yyyyMMdd", null);
			DateTime ldt_from = settleStart(ldt_now);
			// If this month's start day is still ahead, today belongs to the period that began
			// last month. With 32 in a 30-day month and today the 10th, the period runs from last
			// month's last day to the 29th.
			if ( ldt_from > ldt_now ) ldt_from = settleStart(new DateTime(ldt_now.Year, ldt_now.Month, 1).AddMonths(-1));
			return ldt_from;
		}

		private string scalar(string as_sql, params object[] ao_values)
		{
			try
			{
				// The connection is opened only if it is closed, and the finally block always
				// closes it, so a caller must not keep a reader open on it across a scalar call.
				if ( oleDbConnection1.State == System.Data.ConnectionState.Closed ) oleDbConnection1.Open();
				oleDbCommand1 = new OleDbCommand(as_sql, oleDbConnection1);
				// OLE DB parameters are positional: values bind to the ? marks in the order they
				// are passed, and the "?" name plays no part in matching.
				foreach ( object lo_value in ao_values ) oleDbCommand1.Parameters.AddWithValue("?", lo_value);
				object lo_result = oleDbCommand1.ExecuteScalar();
				oleDbCommand1.Dispose();
				// A NULL sum comes back as DBNull, whose ToString is empty, so no rows and errors
				// both end up as "", which the callers' TryParse turns into 0.
				return lo_result == null ? "" : lo_result.ToString().Trim();
			}
			catch ( Exception )
			{
				return "";
			}
			finally
			{
				oleDbConnection1.Close();
			}
		}

		/// <summary> 메인 현황판: 이번 결산 기간의 수입, 지출(분류 항목의 treeType) 합계를 mainStatusType(0 내역일자, 1 결제일자)으로 다시 읽습니다. </summary>
		public void setStatus()
		{
			string ls_from = getSettleDayFrom(), ls_to = getSettleDayTo();
			// mainStatusType 1 sums by payment date; any other value, including a failed read,
			// sums by note date.
			string ls_date = scalar(" select mainStatusType from lanrerelSetupTable ") == "1" ? "t1.payDate + t1.payDateDay" : "t1.noteDate + t1.noteDateDay";
			string ls_sql = " select sum(t1.noteValue) from noteDetail t1, treeTable t2 where t2.treeType = ? and t1.nodeID = t2.treeID and " + ls_date + " between ? and ? ";
			double ldb_income, ldb_output;
			double.TryParse(scalar(ls_sql, "수입", ls_from, ls_to), out ldb_income);
			double.TryParse(scalar(ls_sql, "지출", ls_from, ls_to), out ldb_output);
			labelStatus.Text = "결산 기간 : " + ls_from + " ~ " + ls_to + "\r\n수입 : " + ldb_income.ToString("#,##0") + " 원   지출 : " + ldb_output.ToString("#,##0") + " 원   남은 돈 : " + (ldb_income - ldb_output).ToString("#,##0") + " 원";
		}

		/// <summary>
		/// 메인 현황판의 진행중(hpStatus 'P')인 목적 자금 목록과 달성 현황을 다시 읽습니다. 달성 금액은 시작 금액 + 연동 분류 항목의
		/// 기간(hpFrom ~ hpTo) 합계 + 연동 통장의 잔액(hpTo 와 오늘 중 이른 날까지, 입금 bankType 1 은 더하고 나머지는 뺍니다)입니다.
		/// </summary>
		public void setHopePurpose()
		{
			string ls_text = "목적 자금 :";
			System.Collections.ArrayList lal_hope = new System.Collections.ArrayList();
			try
			{
				if ( oleDbConnection1.State == System.Data.ConnectionState.Closed ) oleDbConnection1.Open();
				oleDbCommand1 = new OleDbCommand(" select hpName, hpMoney, hpFrom, hpTo, hpStartMoney, hpTree, hpBank from hopePurposeTable where hpStatus = 'P' order by hpNo ", oleDbConnection1);
				OleDbDataReader lo_reader = oleDbCommand1.ExecuteReader();
				while ( lo_reader.Read() )
				{
					// Rows are buffered before any scalar call because scalar closes the shared
					// connection, which would cut off this open reader.
					lal_hope.Add(new object[] { lo_reader.GetValue(0), lo_reader.GetValue(1), lo_reader.GetValue(2), lo_reader.GetValue(3), lo_reader.GetValue(4), lo_reader.GetValue(5), lo_reader.GetValue(6) });
				}
				lo_reader.Close();
				oleDbCommand1.Dispose();
			}
			catch ( Exception )
			{
			}
			oleDbConnection1.Close();
			foreach ( object[] lo_hope in lal_hope )
			{
				// The comparison is by string, which orders yyyyMMdd values correctly, so the bank
				// balance stops at the earlier of today and hpTo; the tree sum below still covers
				// the whole span from hpFrom to hpTo.
				string ls_to = String.CompareOrdinal(getNowDay(), lo_hope[3].ToString()) < 0 ? getNowDay() : lo_hope[3].ToString();
				double ldb_tree, ldb_in, ldb_out;
				double.TryParse(scalar(" select sum(noteValue) from noteDetail where nodeid = ? and noteDate + noteDateDay between ? and ? ", lo_hope[5], lo_hope[2], lo_hope[3]), out ldb_tree);
				double.TryParse(scalar(" select sum(bankMoney) from bankDetail where bankID = ? and bankType = 1 and bankDate + bankDateDay between '00000000' and ? ", lo_hope[6], ls_to), out ldb_in);
				double.TryParse(scalar(" select sum(bankMoney) from bankDetail where bankID = ? and bankType <> 1 and bankDate + bankDateDay between '00000000' and ? ", lo_hope[6], ls_to), out ldb_out);
				// Example: a start of 100,000, a tree sum of 50,000, deposits of 30,000 and other
				// entries of 10,000 give 170,000; against a target of 200,000 that shows 85 %. The
				// percent is clamped to 0–100 and is 0 when the target is not positive.
				double ldb_now = Convert.ToDouble(lo_hope[4]) + ldb_tree + ldb_in - ldb_out, ldb_money = Convert.ToDouble(lo_hope[1]);
				ls_text += "\r\n" + lo_hope[0] + " : " + ldb_now.ToString("#,##0") + " / " + ldb_money.ToString("#,##0") + " 원 달성 " + (ldb_money > 0 ? Math.Max(0, Math.Min(100, ldb_now * 100 / ldb_money)) : 0).ToString("0") + " % (" + lo_hope[2] + " ~ " + lo_hope[3] + ")";
			}
			labelHopePurpose.Text = ls_text;
		}

		/// <summary> 1: 메인 현황판 사진, 2: 이번달 목표와 로딩 문구. </summary>
		public void loadPhotoMemo(int ai_type)
		{
			if ( ai_type == 1 )
			{
				string ls_photo = scalar(" select photoLocation from lanrerelSetupTable ");
				// An empty or missing photo path leaves no image instead of throwing.
				pictureBoxPhoto.Image = File.Exists(ls_photo) ? Image.FromFile(ls_photo) : null;
			}
			else
			{
				labelMemo.Text = scalar(" select photoMemo from lanrerelSetupTable ") + "\r\n" + scalar(" select loadingTitle from lanrerelSetupTable ");
			}
		}

		// 초기화로 자료가 바뀌면 열려 있는 화면은 닫고(다시 열 때 새로 읽습니다) 현황판을 다시 읽습니다.
		public void resetBudgetGraph() { closeScreen(); setStatus(); }
		public void resetCard() { closeScreen(); setStatus(); }
		public void resetBank() { closeScreen(); setStatus(); }
		public void resetNoteInputTree() { closeScreen(); }
		public void resetBudgetInputTree() { closeScreen(); }

		/// <summary> 간편 자산 설정 화면을 엽니다 (메인 창이 propertySetting 으로 띄웁니다). </summary>
		public void setProperty(bool ab_show)
		{
			if ( ab_show && propertySetting != null ) propertySetting(this, EventArgs.Empty);
		}
	}
}
