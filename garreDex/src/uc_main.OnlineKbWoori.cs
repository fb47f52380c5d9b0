/*
 * Loads the bank lists and imports bank transaction histories into the dw_list DataWindow.
 * loadBankList fills the bank combo boxes, the "t_bankid" dropdown and a checked list of banks
 * that have autoBank rows; loadSelectedBankList turns the checked entries into ial_bankList and
 * ial_bankNameList. The start* methods pass the current account fields (is_bankAccount,
 * is_bankPassword, is_sn, is_bankID) to a Gather* method. startKB and GatherWR get HTML from an
 * HTTPCApp component for a window of about one month ending today, write it to a file, and read
 * the file back through the Jet HTML Import provider to insert rows into dw_list. The click
 * handlers refuse to act while ib_autoStart is set, and the imports set ib_ready when they reach
 * their end.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Timers;
using Sybase.DataWindow;
using System.Runtime;

namespace garreDex
{
	public partial class uc_main : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Only shows a notice telling the user to import the Excel file downloaded from the bank's
		/// site; it starts no import.
		/// </summary>
		private void labelGetFromBank_Click(object sender, System.EventArgs e)
		{
        MessageBox.Show("은행에서 거래를 바로 가져오는 것은 2014 년부터 지원을 하지 않고 있습니다." + Environment.NewLine + Environment.NewLine + "은행 홈페이지에서 엑셀 파일을 받아서 가져오는 것으로 지원하고 있습니다.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

		/// <summary>
		/// Shows at most one of the twelve step pictures. All twelve are hidden first, then only
		/// the one whose number equals ai_index is shown, so a value outside 1 to 12, such as 0,
		/// leaves every picture hidden.
		/// </summary>
		private void aniMove(int ai_index)
		{
        this.pictureBoxStep1.Visible = false;
        this.pictureBoxStep2.Visible = false;
        this.pictureBoxStep3.Visible = false;
        this.pictureBoxStep4.Visible = false;
        this.pictureBoxStep5.Visible = false;
        this.pictureBoxStep6.Visible = false;
        this.pictureBoxStep7.Visible = false;
        this.pictureBoxStep8.Visible = false;
        this.pictureBoxStep9.Visible = false;
        this.pictureBoxStep10.Visible = false;
        this.pictureBoxStep11.Visible = false;
        this.pictureBoxStep12.Visible = false;
        if (ai_index == 1)
        {
          this.pictureBoxStep1.Visible = true;
        }
        if (ai_index == 2)
        {
          this.pictureBoxStep2.Visible = true;
        }
        if (ai_index == 3)
        {
          this.pictureBoxStep3.Visible = true;
        }
        if (ai_index == 4)
        {
          this.pictureBoxStep4.Visible = true;
        }
        if (ai_index == 5)
        {
          this.pictureBoxStep5.Visible = true;
        }
        if (ai_index == 6)
        {
          this.pictureBoxStep6.Visible = true;
        }
        if (ai_index == 7)
        {
          this.pictureBoxStep7.Visible = true;
        }
        if (ai_index == 8)
        {
          this.pictureBoxStep8.Visible = true;
        }
        if (ai_index == 9)
        {
          this.pictureBoxStep9.Visible = true;
        }
        if (ai_index == 10)
        {
          this.pictureBoxStep10.Visible = true;
        }
        if (ai_index == 11)
        {
          this.pictureBoxStep11.Visible = true;
        }
        if (ai_index == 12)
        {
          this.pictureBoxStep12.Visible = true;
        }
		}

		/// <summary>
		/// Opens the bank manager, but not while an automatic import is running.
		/// </summary>
		private void labelSetBank_Click(object sender, System.EventArgs e)
		{
			if (this.ib_autoStart)
			{
            MessageBox.Show("은행 거래 내역 가져오기가 현재 실행중입니다.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
			}
			FormBankManager formBankManager = new FormBankManager();
			formBankManager.ShowDialog();
			// ShowDialog blocks until the manager closes, so the list is reloaded only after any
			// edits made there.
			this.loadBankList();
		}

		private void labelSave_Click(object sender, EventArgs e)
		{
			// This is hidden before the ib_autoStart check, so the mini list closes even when the
			// save is refused.
			this.dw_client_mini.Visible = false;

			if (this.ib_autoStart)
			{
            MessageBox.Show("은행 거래 내역 가져오기가 현재 실행중입니다.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
			}

			this.saveNote();
		}

		/// <summary>
		/// Rebuilds ial_bankList (bank IDs as strings) and ial_bankNameList from the checked rows.
		/// It relies on checkedListBoxBankID holding the IDs at the same indices as the names in
		/// checkedListBoxBank, which loadBankList keeps by adding to both together. If items 0 and
		/// 2 are checked, both lists get two entries, taken from indices 0 and 2.
		/// </summary>
		private void loadSelectedBankList()
		{
			int index = 0;
			this.ial_bankList.Clear();
			this.ial_bankNameList.Clear();
			for (int i = 0; i < this.checkedListBoxBank.CheckedIndices.Count; i++)
			{
				index = (int)this.checkedListBoxBank.CheckedIndices[i];
				this.ial_bankList.Add(this.checkedListBoxBankID.Items[index].ToString());
				this.ial_bankNameList.Add(this.checkedListBoxBank.Items[index].ToString());
			}
		}

		/// <summary>
		/// Fills the "noteeval" dropdown with seven fixed rows: p_no 10, 4, 1, 0, -1, -4 and -10,
		/// titled 1 to 7, with memos that run from reducing a lot to increasing a lot. InsertRow(0)
		/// appends after the last row, so the rows appear in the order they are written here.
		/// </summary>
		private void loadNoteEval()
		{
			DataWindowChild child = this.dw_list.GetChild("noteeval");
			child.Reset();
			int row = child.InsertRow(0);
			child.SetItemDouble(row, "p_no", 10.0);
			child.SetItemString(row, "p_title", "         1");
			child.SetItemString(row, "p_memo", "아주 많이 줄여야 함");
			row = child.InsertRow(0);
			child.SetItemDouble(row, "p_no", 4.0);
			child.SetItemString(row, "p_title", "         2");
			child.SetItemString(row, "p_memo", "많이 줄여야 함");
			row = child.InsertRow(0);
			child.SetItemDouble(row, "p_no", 1.0);
			child.SetItemString(row, "p_title", "         3");
			child.SetItemString(row, "p_memo", "조금 줄여야 함");
			row = child.InsertRow(0);
			child.SetItemDouble(row, "p_no", 0.0);
			child.SetItemString(row, "p_title", "         4");
			child.SetItemString(row, "p_memo", "보통");
			row = child.InsertRow(0);
			child.SetItemDouble(row, "p_no", -1.0);
			child.SetItemString(row, "p_title", "         5");
			child.SetItemString(row, "p_memo", "조금 늘려야 함");
			row = child.InsertRow(0);
			child.SetItemDouble(row, "p_no", -4.0);
			child.SetItemString(row, "p_title", "         6");
			child.SetItemString(row, "p_memo", "많이 늘려야 함");
			row = child.InsertRow(0);
			child.SetItemDouble(row, "p_no", -10.0);
			child.SetItemString(row, "p_title", "         7");
			child.SetItemString(row, "p_memo", "아주 많이 늘려야 함");
		}

		/// <summary>
		/// Reads the visible banks from oleDbConnection1 and, for each one, counts its autoBank
		/// rows in lanrerelBankData.mdb through oleDbConnection2. A separate connection is needed
		/// because the reader on oleDbConnection1 is still open during the counts.
		/// </summary>
		public void loadBankList()
		{
			int num = 0;
			int num2 = 0;
			DataWindowChild child = this.dw_list.GetChild("t_bankid");
			try
			{
				if (this.oleDbConnection1.State == ConnectionState.Closed)
				{
					this.oleDbConnection1.Open();
				}
				string startupPath = Application.StartupPath;
				// The connection string is rebuilt on every call and points at the .mdb file in
				// the application's startup folder.
				this.oleDbConnection2.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + startupPath + "\\lanrerelBankData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:DataBase Password=<db-password>; Jet OLEDB:Global Bulk Transactions=1";
				if (this.oleDbConnection2.State == ConnectionState.Closed)
				{
					this.oleDbConnection2.Open();
				}
			}
			catch (Exception)
			{
            // If either connection fails to open, the method returns before clearing anything, so
            // the lists keep their previous contents.
            return;
			}
			// The checked lists are cleared outside the query's try block, so if the query fails
			// they stay empty.
			this.checkedListBoxBank.Items.Clear();
			this.checkedListBoxBankID.Items.Clear();
			try
			{
            // Column 0 of the result is bankID, read as an int, and column 1 is bankName. Rows
            // come in bankOrder order.
            string text = " select ";
            text += "\t\tbankID, bankName ";
            text += "\tfrom ";
            text += "\t\tbankTable ";
            text += " where ";
            text += "\t\tbankVisible = 1 ";
            text += " order by ";
            text += "\t\tbankOrder asc";

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(text, this.oleDbConnection1);
				System.Data.OleDb.OleDbDataReader oleDbDataReader = this.oleDbCommand1.ExecuteReader();
				this.comboBoxBank.Items.Clear();
				this.comboBoxBankID.Items.Clear();
				child.Reset();
				// Index 0 of both combo boxes and of the dropdown is a placeholder with ID 0. Bank
				// rows therefore start at index 1, and comboBoxBankID[i] always pairs with
				// comboBoxBank[i].
				num2 = child.InsertRow(0);
				child.SetItemDouble(num2, "bankid", 0.0);
				child.SetItemString(num2, "bankname", "선택안함");
				this.comboBoxBankID.Items.Add(0);
				this.comboBoxBank.Items.Add("통장을 선택해주십시오");
				while (oleDbDataReader.Read())
				{
					num2 = child.InsertRow(0);
					this.comboBoxBankID.Items.Add(oleDbDataReader.GetInt32(0));
					this.comboBoxBank.Items.Add(oleDbDataReader.GetString(1));
					child.SetItemDouble(num2, "bankid", (double)oleDbDataReader.GetInt32(0));
					child.SetItemString(num2, "bankname", oleDbDataReader.GetString(1));
					// A bank goes into the checked lists only if it has at least one autoBank row.
					// A failed count is treated as 0, which leaves that bank out.
					num = 0;
					text = " select ";
					text += "\t\tcount(*) ";
					text += " from ";
					text += "\t\tautoBank ";
					text += "\twhere ";
					text = text + "\t\tbankid = " + oleDbDataReader.GetInt32(0).ToString();
					this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand(text, this.oleDbConnection2);
					try
					{
						num = Convert.ToInt32(this.oleDbCommand2.ExecuteScalar().ToString());
					}
					catch (Exception)
					{
						num = 0;
					}
					this.oleDbCommand2.Dispose();
					if (num > 0)
					{
						this.checkedListBoxBankID.Items.Add(oleDbDataReader.GetInt32(0).ToString());
						this.checkedListBoxBank.Items.Add(oleDbDataReader.GetString(1));
					}
				}
				oleDbDataReader.Close();
				this.oleDbCommand1.Dispose();
			}
			catch (Exception ex)
			{
				// A failure in the query or the loop is swallowed. Banks added before the failure
				// stay, and both connections are still closed below.
				string message = ex.Message;
			}
			this.oleDbConnection1.Close();
			this.oleDbConnection2.Close();
			// Every bank that was found starts out checked.
			for (int i = 0; i < this.checkedListBoxBank.Items.Count; i++)
			{
				this.checkedListBoxBank.SetItemChecked(i, true);
			}
			// Selects the placeholder entry added at index 0.
			this.comboBoxBank.SelectedIndex = 0;
		}

		/// <summary>
		/// Stamps ldt_kbBank and sets ii_kbBankStep to 1, then fetches a month of history through
		/// HTTPCApp with code "KB". It saves the HTML, keeps only the tables marked "tablestyle-01"
		/// and hands the trimmed file to GatherKB_ByFile.
		/// </summary>
		private void startKB()
		{
			this.ldt_kbBank = DateTime.Now;
			this.ii_kbBankStep = 1;
			this.listBoxStatus.Items.Add(" ");
			this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장의 은행 페이지 접속중");
			this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count - 1;
			string text = "";
			// A 13-character is_sn passes its last seven characters; any other length passes the
			// five characters from index 5. A value shorter than 10 characters makes Substring
			// throw.
			if (this.is_sn.Length == 13)
			{
				text = this.is_sn.Substring(6, 7);
			}
			else
			{
				text = this.is_sn.Substring(5, 5);
			}
			HTTPCApp.HTTPCAppClass hTTPCAppClass = new HTTPCApp.HTTPCAppClass();
			hTTPCAppClass.SetTitle("obsatec 가계부");
			hTTPCAppClass.SetMsg("국민은행 준비중...");


			// The end date is today, with month and day padded to two digits.
			int year = DateTime.Now.Year;
			int month = DateTime.Now.Month;
			int day = DateTime.Now.Day;
			string as_warningYear = year.ToString();
			string as_warningDay = day.ToString();
			if (as_warningDay.Length == 1)
			{
				as_warningDay = "0" + day.ToString();
			}
			string as_warningMonth = month.ToString();
			if (as_warningMonth.Length == 1)
			{
				as_warningMonth = "0" + month.ToString();
			}
			// The start date is the same day one month back, and January wraps to December of the
			// previous year. The day is clamped to the length of that month, so 31 March in a leap
			// year gives a start of 29 February.
			month--;
			if (month == 0)
			{
				year--;
				month = 12;
			}
			if (DateTime.DaysInMonth(year, month) < day)
			{
				day = DateTime.DaysInMonth(year, month);
			}
			string as_startYear = year.ToString();
			string as_startDay = day.ToString();
			if (as_startDay.Length == 1)
			{
				as_startDay = "0" + day.ToString();
			}
			string as_startMonth = month.ToString();
			if (as_startMonth.Length == 1)
			{
				as_startMonth = "0" + month.ToString();
			}
			string text2 = "";
			if (DateTime.DaysInMonth(Convert.ToInt32(as_startYear), Convert.ToInt32(as_startMonth)) < Convert.ToInt32(as_startDay))
			{
				as_startMonth = as_warningMonth;
				as_startDay = "01";
			}
			if (this.is_bankAccount.Length == 12)
			{
				// Passes the account with two trailing spaces, the cut is_sn value, the start and
				// end dates as separate padded strings, and is_bankID.
				text2 = hTTPCAppClass.GetTradeList("KB", this.is_bankAccount + "  ", this.is_bankPassword, text, as_startYear, as_startMonth, as_startDay, as_warningYear, as_warningMonth, as_warningDay, this.is_bankID, "");
			}
			else
			{
				text2 = hTTPCAppClass.GetTradeList("KB", this.is_bankAccount + "  ", this.is_bankPassword, text, as_startYear, as_startMonth, as_startDay, as_warningYear, as_warningMonth, as_warningDay, this.is_bankID, "");
			}
			hTTPCAppClass.Close();
			Console.Write(text2);
			Console.WriteLine("start");
			Console.Write(text2);
			Console.WriteLine("stop");
			// The response is written to hdt.htm in the startup folder as UTF-16. File.Delete does
			// not throw when the file is absent, so the first run works.
			string path = Application.StartupPath + "\\hdt.htm";
			File.Delete(path);
			FileStream fileStream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write);
			StreamWriter streamWriter = new StreamWriter(fileStream, Encoding.Unicode);
			streamWriter.BaseStream.Seek(0L, SeekOrigin.Begin);
			streamWriter.WriteLine(text2);
			streamWriter.Close();
			fileStream.Close();
			// This is a relative path, so tmpFile2.htm is resolved against the current working
			// directory, not the startup folder.
			string text3 = "tmpFile2.htm";
			string text4 = "";
			bool flag = false;
			try
			{
				File.Delete(text3);
				FileStream fileStream2 = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Read);
				fileStream = new FileStream(text3, FileMode.OpenOrCreate, FileAccess.Write);
				// The UTF-16 writer above wrote a byte order mark, and this StreamReader
				// constructor detects byte order marks. The file is therefore read back as UTF-16
				// despite the UTF8 argument.
				StreamReader streamReader = new StreamReader(fileStream2, Encoding.UTF8);
				streamWriter = new StreamWriter(fileStream, Encoding.Unicode);
				streamReader.BaseStream.Seek(0L, SeekOrigin.Begin);
				streamWriter.BaseStream.Seek(0L, SeekOrigin.Begin);
				// Copies each block of lines from one containing "tablestyle-01" through the next
				// line containing "</table>" and drops every other line, so the HTML Import sees
				// only those tables. A line that holds both markers is copied alone.
				while (streamReader.Peek() > -1)
				{
					text4 = streamReader.ReadLine();
					if (text4.IndexOf("tablestyle-01") > -1)
					{
						flag = true;
					}
					if (flag)
					{
						streamWriter.WriteLine(text4);
						if (text4.IndexOf("</table>") > -1)
						{
							flag = false;
						}
					}
				}
				streamReader.Close();
				streamWriter.Close();
				fileStream2.Close();
				fileStream.Close();
			}
			catch (Exception)
			{
				// Any file error ends the import without a message, and ib_ready is left
				// unchanged.
				return;
			}
			this.ib_ready = true;
			// The row count returned by GatherKB_ByFile is not used here.
			this.GatherKB_ByFile(text3);
			File.Delete(path);
		}

		private void startNH()
		{
			this.listBoxStatus.Items.Add(" ");
			this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장의 은행 페이지 접속중");
			this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count - 1;
			int ninq = 0;
			int ndat = 5;
			// Passes the last seven characters of is_sn, so is_sn must be at least 13 characters
			// long.
			this.GatherNH(this.is_bankAccount, this.is_bankPassword, this.is_sn.Substring(6, 7), ninq, ndat);
		}

		private void startPusan()
		{
			this.listBoxStatus.Items.Add(" ");
			this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장의 은행 페이지 접속중");
			this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count - 1;
			int ninq = 0;
			int ndat = 2;
			if (!this.ib_wdappLoad)
			{
				this.ib_wdappLoad = true;
			}
			// ib_wdappLoad only ever turns true here. is_bankPassword is passed in two argument
			// positions, along with is_bankID.
			this.GatherPS(this.is_bankAccount, this.is_bankPassword, this.is_sn.Substring(6, 7), this.is_bankID, this.is_bankPassword, ninq, ndat);
		}

		private void startWoori()
		{
			this.listBoxStatus.Items.Add(" ");
			this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장의 은행 페이지 접속중");
			this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count - 1;
			int ninq = 0;
			int ndat = 3;
			// Like startNH, this passes characters 7 to 13 of is_sn.
			this.GatherWR(this.is_bankAccount, this.is_bankPassword, this.is_sn.Substring(6, 7), ninq, ndat);
		}

		private void ie2_DocumentComplete(object sender, ref object tmp)
		{
		}

		/// <summary>
		/// Parses an HTML table file into new dw_list rows. Returns -1 if the file cannot be
		/// opened, has no table or cannot be filled; otherwise it returns how many rows it
		/// inserted.
		/// </summary>
		public int GatherKB_ByFile(string as_file)
		{
			this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 계좌정보 설정");
			this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count - 1;
			this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장에서 거래내역 가져오기 시작");
			this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count - 1;
			this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장에서 거래내역 가져오는 중");
			this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count - 1;
			int result = 0;
			System.Data.OleDb.OleDbConnection oleDbConnection = new System.Data.OleDb.OleDbConnection();
			// With HDR=NO the first HTML row comes through as data, and IMEX=1 reads mixed columns
			// as text.
			oleDbConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + as_file + "\";Extended Properties=\"HTML Import;HDR=NO;IMEX=1\"";
			try
			{
				oleDbConnection.Open();
			}
			catch (Exception ex)
			{
				oleDbConnection.Close();
				return -1;
			}
			string cmdText = "";
			// Only the first table listed in the schema is read. An empty schema makes Rows[0]
			// throw, which returns -1.
			DataTable oleDbSchemaTable = oleDbConnection.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[]
			{
				null,
				null,
				null,
				"TABLE"
			});
			string text = "";
			try
			{
				 text = oleDbSchemaTable.Rows[0]["Table_Name"].ToString();
			}
			catch (Exception ex2)
			{
				oleDbConnection.Close();
				return -1;
			}
			cmdText = " select * from [" + text + "] ";
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(cmdText, oleDbConnection);
			DataSet dataSet = new DataSet();
			using (System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter = new System.Data.OleDb.OleDbDataAdapter(cmdText, oleDbConnection))
			{
				try
				{
					oleDbDataAdapter.Fill(dataSet);
				}
				catch (Exception ex3)
				{
					MessageBox.Show(ex3.Message);
					this.oleDbCommand1.Dispose();
					oleDbConnection.Close();
					return -1;
				}
			}
			DataTable dataTable = dataSet.Tables[0];
			int row = 0;
			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();
			int num = 0;
			this.listBoxStatus.Items.Add("통장 거래내역 분석중");
			this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count - 1;
			// The table holds one header row, skipped by num >= 2, then pairs of rows: a row with
			// the date and amounts, followed by a row whose column 0 holds the memo. flag marks
			// that the next row is the memo for the row just inserted. Rows whose column 0 equals
			// the repeated header text are skipped entirely.
			bool flag = false;
			string text2 = "";
			int num2 = 0;
			string text3 = "";
			try
			{
				foreach (DataRow dataRow in dataTable.Rows)
				{
					num++;
					if (num >= 2)
					{
						if (!(dataRow[0].ToString() == "의뢰인/수취인"))
						{
							text3 = dataRow[0].ToString();
							if (flag)
							{
								flag = false;
								// radioButton1 decides whether the memo goes to acquaintance or
								// notememo, while o_bankmemo always keeps the raw text.
								if (this.radioButton1.Checked)
								{
									this.dw_list.SetItemString(row, "acquaintance", text3);
								}
								else
								{
									this.dw_list.SetItemString(row, "notememo", text3);
								}
								this.dw_list.SetItemString(row, "o_bankmemo", text3);
							}
							else
							{
								// InsertRow(1) inserts before row 1, so each transaction lands at
								// the top and later table rows end up above earlier ones.
								row = this.dw_list.InsertRow(1);
								result++;
								this.dw_list.SetItemDouble(row, "bankID", (double)this.ii_bankID);
								this.dw_list.SetItemString(row, "bankName", this.is_bankName);
								// Strips '.', '-' and '/' from the date, so YYYY.MM.DD becomes
								// YYYYMMDD.
								this.dw_list.SetItemString(row, "noteDate", dataRow[0].ToString().Replace(".", "").Replace("-", "").Replace("/", ""));
								this.dw_list.SetItemString(row, "o_bankdate", dataRow[0].ToString().Replace(".", "").Replace("-", "").Replace("/", ""));
								// A row whose first cell, without separators and spaces, starts
								// with "조회" is deleted right after it is inserted. flag stays
								// false, so the next row is not read as a memo.
								if (dataRow[0].ToString().Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "").StartsWith("조회"))
								{
									this.dw_list.DeleteRow(row);
								}
								else
								{
									try
									{
										// Column 3 loses its spaces, "원" and commas, so "1,500원"
										// parses as 1500. A positive value sets notetype "2". Zero
										// or unparseable text leaves the money fields unset.
										text2 = dataRow[3].ToString();
										text2 = text2.Replace(" ", "");
										text2 = text2.Replace("원", "");
										text2 = text2.Replace(",", "");
									}
									catch (Exception ex)
									{
										text2 = "0";
									}
									try
									{
										num2 = Convert.ToInt32(text2);
									}
									catch (Exception ex)
									{
										num2 = 0;
									}
									if (num2 > 0)
									{
										try
										{
											this.dw_list.SetItemDouble(row, "noteMoney", (double)Convert.ToInt32(text2));
											this.dw_list.SetItemString(row, "notetype", "2");
											this.dw_list.SetItemDouble(row, "o_bankmoney", (double)Convert.ToInt32(text2));
										}
										catch (Exception ex)
										{
											MessageBox.Show(ex.Message);
										}
									}
									try
									{
										// Column 4 is cleaned the same way. A positive value sets
										// notetype "1" and overrides column 3 when both are
										// positive.
										text2 = dataRow[4].ToString();
										text2 = text2.Replace(" ", "");
										text2 = text2.Replace("원", "");
										text2 = text2.Replace(",", "");
									}
									catch (Exception ex2)
									{
										text2 = "0";
									}
									try
									{
										num2 = Convert.ToInt32(text2);
									}
									catch (Exception ex)
									{
										num2 = 0;
									}
									if (num2 > 0)
									{
										this.dw_list.SetItemDouble(row, "noteMoney", (double)Convert.ToInt32(text2));
										this.dw_list.SetItemString(row, "notetype", "1");
										this.dw_list.SetItemDouble(row, "o_bankmoney", (double)Convert.ToInt32(text2));
									}
									try
									{
										// Column 5 is the balance, parsed as Int64, and a blank
										// cell becomes 0. Non-numeric text throws to the outer
										// catch, which stops the loop.
										text2 = dataRow[5].ToString();
										text2 = text2.Replace(" ", "");
										text2 = text2.Replace("원", "");
										text2 = text2.Replace(",", "");
									}
									catch (Exception ex3)
									{
										text2 = "0";
									}
									if (text2.Trim() == "")
									{
										text2 = "0";
									}
									this.dw_list.SetItemDouble(row, "bankremain", (double)Convert.ToInt64(text2));
									flag = true;
								}
							}
						}
					}
				}
			}
			catch (Exception ex4)
			{
			}
			// An exception anywhere in the loop ends parsing early, and rows already inserted stay
			// in dw_list.
			oleDbConnection.Close();
			this.dw_list.SetRedrawOn();
			((Control)this.dw_list).Refresh();
			this.ib_retrieve = false;
			this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 가져오기 완료");
			this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count - 1;
			this.ib_ready = true;
			// A zero count only adds an extra status line; the return value is still 0.
			if (result == 0)
			{
				this.ib_retrieve = false;
				this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장에 새로 생성된 자료 없음");
				this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count - 1;
				this.ib_ready = true;
			}
			return result;
		}
		/// <summary>
		/// Fetches history through HTTPCApp with code "WRF2", saves it as data.htm and imports one
		/// table from it into dw_list. On failure it deletes data.htm, shows a message and returns
		/// -1. Otherwise it returns the number of table rows it processed.
		/// </summary>
		public int GatherWR(string strbankno, string strpwd, string strreg, int ninq, int ndat)
		{
			this.ib_ieLoaded = true;
			// The end date is today, with month and day padded to two digits.
			string as_today = DateTime.Now.Year.ToString();
			string as_today2 = DateTime.Now.Month.ToString();
			string as_today3 = DateTime.Now.Day.ToString();
			if (as_today3.Length == 1)
			{
				as_today3 = "0" + as_today3;
			}
			if (as_today2.Length == 1)
			{
				as_today2 = "0" + as_today2;
			}
			int year = DateTime.Now.Year;
			int month = DateTime.Now.Month;
			int day = DateTime.Now.Day;
			// On the last day of a month the start is the 1st of the current month; otherwise it
			// is the same day of the previous month, and January wraps to December of the prior
			// year. On the 15th the start is the 15th of the previous month.
			if (day == DateTime.DaysInMonth(year, month))
			{
				day = 1;
			}
			else
			{
				month--;
				if (month == 0)
				{
					month = 12;
					year--;
				}
			}
			string text = year.ToString();
			string text2 = month.ToString();
			string text3 = day.ToString();
			if (text2.Length == 1)
			{
				text2 = "0" + text2;
			}
			if (text3.Length == 1)
			{
				text3 = "0" + text3;
			}
			this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 계좌정보 설정");
			this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count - 1;
			string startupPath = Application.StartupPath;
			HTTPCApp.HTTPCAppClass hTTPCAppClass = new HTTPCApp.HTTPCAppClass();
			hTTPCAppClass.SetTitle("obsatec");
			hTTPCAppClass.SetMsg("우리은행 조회중...");
			// When the previous month is too short for the day, the start moves to the 1st of the
			// current month. For example, on 30 March the start becomes 1 March because February
			// has fewer than 30 days.
			if (DateTime.DaysInMonth(Convert.ToInt32(text), Convert.ToInt32(text2)) < Convert.ToInt32(text3))
			{
				text2 = as_today2;
				text3 = "01";
			}
			string text4 = hTTPCAppClass.GetTradeList("WRF2", strbankno, strpwd, strreg, text, text2, text3, as_today, as_today2, as_today3, "", "");
			// The value GetTradeList returns is replaced by GetRetContent(1), and that content is
			// what gets parsed.
			text4 = hTTPCAppClass.GetRetContent(1);
			this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 거래내역 가져오기 시작");
			this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count - 1;
			this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 거래내역 분석중");
			this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count - 1;
			string text5 = startupPath + "\\data.htm";
			// FileMode.Create truncates any earlier data.htm, and the text is written as UTF-8.
			FileStream fileStream = new FileStream(startupPath + "\\data.htm", FileMode.Create, FileAccess.Write);
			StreamWriter streamWriter = new StreamWriter(fileStream, Encoding.UTF8);
			streamWriter.Write(text4);
			streamWriter.Close();
			fileStream.Close();
			bool flag = false;
			// When the HTML contains the ">대출만기일</" cell, the transaction table is the fourth
			// table found instead of the third.
			if (text4.IndexOf(">대출만기일</") > -1)
			{
				flag = true;
			}
			// HDR=YES turns the table's first row into column names, so no transaction is read
			// from it.
			this.oleDbConnection3.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + startupPath + "\\data.htm\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";
			try
			{
				this.oleDbConnection3.Open();
			}
			catch (Exception ex)
			{
            File.Delete(text5);
            MessageBox.Show("우리은행 거래 내역을 가져오는데 원활하지 않습니다." + Environment.NewLine + Environment.NewLine + "해당 계좌가 우리 은행의 인터넷 뱅킹에 가입되어 있고, 우리 은행 홈페이지에서 빠른 조회 서비스가 등록되어 있는지 확인해주십시오." + Environment.NewLine + Environment.NewLine + "이렇게 확인하셔도 문제가 있다면 고객센터로 문의주십시오.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return -1;
			}
			DataTable oleDbSchemaTable = this.oleDbConnection3.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[]
			{
				null,
				null,
				null,
				"TABLE"
			});
			// The schema must list more tables than the chosen index: at least 3 normally, or 4
			// with the marker above.
			if (oleDbSchemaTable.Rows.Count <= (flag ? 3 : 2))
			{
				File.Delete(text5);
				MessageBox.Show("우리은행 거래 내역을 가져오는데 원활하지 않습니다." + Environment.NewLine + Environment.NewLine + "고객센터로 문의주십시오.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.oleDbConnection3.Close();
				return -1;
			}
			string table_Name = oleDbSchemaTable.Rows[2]["Table_Name"].ToString();
			if (flag)
			{
				table_Name = oleDbSchemaTable.Rows[3]["Table_Name"].ToString();
			}
			string cmdText = " select * from [" + table_Name + "] ";
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(cmdText, this.oleDbConnection3);
			DataSet dataSet = new DataSet();
			using (System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter = new System.Data.OleDb.OleDbDataAdapter(cmdText, this.oleDbConnection3))
			{
				try
				{
					oleDbDataAdapter.Fill(dataSet);
				}
				catch (Exception ex2)
				{
               File.Delete(text5);
               MessageBox.Show("우리은행 거래 내역을 가져오는데 원활하지 않습니다." + Environment.NewLine + Environment.NewLine + "고객센터로 문의주십시오.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					this.oleDbConnection3.Close();
					return -1;
				}
			}
			DataTable dataTable = dataSet.Tables[0];
			int row = 0;
			this.oleDbCommand1.Dispose();
			this.oleDbConnection3.Close();
			// Suspends repainting while the rows are inserted.
			this.dw_list.SetRedrawOff();
			string text6 = "";
			long num = 0;
			string text7 = "";
			string text8 = "";
			this.ib_retrieve = true;
			int num2 = 0;
			try
			{
				foreach (DataRow dataRow in dataTable.Rows)
				{
					// Each table row becomes a new dw_list row at the top, and num2 counts every
					// row started, including one that later fails.
					row = this.dw_list.InsertRow(1);
					this.dw_list.SetItemDouble(row, "bankID", (double)this.ii_bankID);
					this.dw_list.SetItemString(row, "bankName", this.is_bankName);
					num2++;
					// Removes the dots and the embedded javascript text from column 0, then keeps
					// its first 8 characters as the date. A shorter value throws.
					text7 = dataRow[0].ToString().Trim().Replace(".", "");
					text7 = text7.Replace("#javascript:dt(document.frm.setVal0.value);#", "");
					this.dw_list.SetItemString(row, "noteDate", text7.Substring(0, 8));
					this.dw_list.SetItemString(row, "o_bankdate", text7.Substring(0, 8));
					// Column 3 sets notetype "2" for any non-zero value, including a negative one.
					text6 = dataRow[3].ToString().Trim().Replace(",", "");
					text6 = text6.Replace(" ", "");
					text6 = text6.Replace("원", "");
					try
					{
						num = Convert.ToInt32(text6);
					}
					catch (Exception ex2)
					{
						num = 0;
					}
					if (num != 0)
					{
						this.dw_list.SetItemDouble(row, "noteMoney", (double)Convert.ToInt32(text6));
						this.dw_list.SetItemDouble(row, "o_bankmoney", (double)Convert.ToInt32(text6));
						this.dw_list.SetItemString(row, "notetype", "2");
					}
					// Column 4 sets notetype "1" only when positive, and it overrides column 3
					// when it does.
					text6 = dataRow[4].ToString().Trim().Replace(",", "");
					text6 = text6.Replace(" ", "");
					text6 = text6.Replace("원", "");
					try
					{
						num = Convert.ToInt32(text6);
					}
					catch (Exception ex2)
					{
						num = 0;
					}
					if (num > 0)
					{
						this.dw_list.SetItemDouble(row, "noteMoney", (double)Convert.ToInt32(text6));
						this.dw_list.SetItemDouble(row, "o_bankmoney", (double)Convert.ToInt32(text6));
						this.dw_list.SetItemString(row, "notetype", "1");
					}
					// Column 5 is the balance; unparseable text becomes 0.
					text6 = dataRow[5].ToString().Trim().Replace(",", "");
					text6 = text6.Replace(" ", "");
					text6 = text6.Replace("원", "");
					try
					{
						num = Convert.ToInt64(text6);
					}
					catch (Exception ex2)
					{
						num = 0;
					}
					this.dw_list.SetItemDouble(row, "bankremain", (double)num);
					// Column 2 is the memo. A blank memo is stored as a single space.
					text8 = dataRow[2].ToString().Trim();
					if (text8.Trim() == "")
					{
						text8 = " ";
					}
					if (this.radioButton1.Checked)
					{
						this.dw_list.SetItemString(row, "acquaintance", text8);
					}
					else
					{
						this.dw_list.SetItemString(row, "notememo", text8);
					}
					this.dw_list.SetItemString(row, "o_bankmemo", text8);
				}
			}
			catch (Exception ex3)
			{
				// Only the row being filled when the exception hit is removed; the remaining table
				// rows are skipped and earlier rows stay.
				this.dw_list.DeleteRow(row);
			}
			this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 가져오기 완료");
			this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count - 1;
			this.ib_retrieve = false;
			hTTPCAppClass.Close();
			this.ib_ready = true;
			if (num2 == 0)
			{
				this.ib_retrieve = false;
				this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장에 새로 생성된 자료 없음");
				this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count - 1;
				this.ib_ready = true;
			}
			return num2;
        }

		/// <summary>
		/// Splits ls_data into records that each start with "N|", adding one entry per record to
		/// each of the five lists. Fields after the date are two skipped fields, the memo, income,
		/// output and remain. The income and output fields drop their first character and any '-'
		/// before parsing, and unparseable text gives 0. For example,
		/// "N|1-2|a|b|memo|+1500|+0|12,000|" adds 12, memo, 1500, 0 and 12000. Each record must end
		/// with a '|' after the remain field, or Substring throws.
		/// </summary>
		private void getPSData(string ls_data, ArrayList lal_date, ArrayList lal_memo, ArrayList lal_income, ArrayList lal_output, ArrayList lal_remain)
		{
			int num = 0;
			int startIndex = 0;
			int num2 = 0;
			num = ls_data.IndexOf("N|");
			while (num > -1)
			{
				startIndex = ls_data.IndexOf("|", num + 2);
				lal_date.Add(ls_data.Substring(num + 2, startIndex - num - 2).Replace("-", ""));
				num = startIndex + 1;
				startIndex = ls_data.IndexOf("|", num);
				num = startIndex + 1;
				startIndex = ls_data.IndexOf("|", num);
				num = startIndex + 1;
				startIndex = ls_data.IndexOf("|", num);
				// Two adjacent pipes mean an empty memo, which is stored as a single space.
				if (num == startIndex)
				{
					lal_memo.Add(" ");
				}
				else
				{
					lal_memo.Add(ls_data.Substring(num, startIndex - num).Replace("-", ""));
				}
				num = startIndex + 1;
				startIndex = ls_data.IndexOf("|", num);
				try
				{
					num2 = Convert.ToInt32(ls_data.Substring(num + 1, startIndex - num - 1).Replace("-", ""));
				}
				catch (Exception ex)
				{
					num2 = 0;
				}
				num = startIndex + 1;
				lal_income.Add(num2.ToString());
				startIndex = ls_data.IndexOf("|", num);
				try
				{
					num2 = Convert.ToInt32(ls_data.Substring(num + 1, startIndex - num - 1).Replace("-", ""));
				}
				catch (Exception ex2)
				{
					num2 = 0;
				}
				num = startIndex + 1;
				lal_output.Add(num2.ToString());
				startIndex = ls_data.IndexOf("|", num);
				lal_remain.Add(ls_data.Substring(num, startIndex - num).Replace(",", ""));
				num = startIndex + 1;
				// The search for the next record starts just past the remain field's closing pipe,
				// and the loop ends when no further "N|" is found.
				num = ls_data.IndexOf("N|", num);
			}
		}
	}
}
