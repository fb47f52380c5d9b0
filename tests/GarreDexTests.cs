/*
 * Drives the bank statement import screen and the bank manager form of the ledger program through
 * their private controls and click handlers, reached by reflection, and checks the results in the
 * grid and in the two Access databases. Each import test builds a statement as an HTML table saved
 * under an .xls name, picks an account in the screen's bank list, and calls the read handler.
 * While that handler runs, a 50 ms timer fills in the modal file dialog and answers the message
 * boxes. Each account is inserted into bankTable before the screen is made, so the bank list
 * already holds its name when the test selects it. The constructor saves both database files and
 * Dispose writes them back, so every test starts from the same data.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Sybase.DataWindow;
using Xunit;

namespace Tests
{
	// 002 garreDex: the bank import screen as the main window hosts it, and the bank manager.
	// Both databases are copied before each test and put back afterwards.
	public class GarreDexTests : IDisposable
	{
		/// <summary>
		/// Binding flags wide enough to reach the private fields and handlers the tests drive.
		/// </summary>
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
		/// <summary>
		/// Index 0 is the ledger database and index 1 the bank database; Sql, Id and the
		/// save-and-restore loops all address them by these indexes.
		/// </summary>
		static readonly string[] dbs = { Path.Combine(Application.StartupPath, "lanrerelData.mdb"), Path.Combine(Application.StartupPath, "lanrerelBankData.mdb") };
		/// <summary>
		/// GetTempFileName creates each file empty, so the copies in the constructor and Dispose
		/// must pass overwrite true.
		/// </summary>
		readonly string[] saved = { Path.GetTempFileName(), Path.GetTempFileName() };
		/// <summary>
		/// Host form for the screens: ReadFile and the last test add the screen to it and show it.
		/// </summary>
		readonly Form window = new Form { Size = new System.Drawing.Size(840, 600) };
		/// <summary>
		/// Today as yyyyMMdd; each statement rewrites it into the date format that layout uses, and
		/// the ledger checks take its first six characters as the month.
		/// </summary>
		readonly string day = DateTime.Today.ToString("yyyyMMdd");

		/// <summary>
		/// The copies are taken before any test code runs, so Dispose can undo every insert and
		/// save a test makes.
		/// </summary>
		public GarreDexTests() { for (int i = 0; i < 2; i++) File.Copy(dbs[i], saved[i], true); }

		public void Dispose()
		{
			window.Dispose();
			// Each database is overwritten with its saved copy, and the copy is then deleted.
			for (int i = 0; i < 2; i++) { File.Copy(saved[i], dbs[i], true); File.Delete(saved[i]); }
		}

		/// <summary>
		/// Reads a field of the runtime type by name; a wrong name makes GetField return null and
		/// the call throw.
		/// </summary>
		static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, Any).GetValue(o); }

		/// <summary>
		/// Invokes an event handler the way a click would, with a null sender and empty arguments;
		/// an exception inside it arrives wrapped in TargetInvocationException.
		/// </summary>
		static void Click(object o, string handler) { o.GetType().GetMethod(handler, Any).Invoke(o, new object[] { null, EventArgs.Empty }); }

		// Runs `run` while a timer answers message boxes with OK and closes the help memo; `file` goes into a file dialog.
		static void AsUser(Action run, OpenFileDialog dialog = null, string file = null)
		{
			// A Windows Forms timer ticks on the UI thread, and the modal dialog or message box
			// that run opens keeps pumping messages, so the ticks fire while run is blocked inside
			// it.
			var timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				// Only visible forms are handled; the message box form's class is not public, so
				// it is matched by type name and its first button is pressed.
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray())
					if (f.GetType().Name == "MessageBoxForm") f.Controls.OfType<Button>().First().PerformClick();
					else if (f is mideNix.FormShowHelpMemo) f.Close();
				if (dialog == null) return;
				// The dialog's private name box and open button are read through FileDialog; while
				// the name box is hidden the dialog is not up yet, and a later tick tries again.
				var name = (ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(dialog);
				if (!name.Visible) return;
				name.Text = file;
				((Button)typeof(FileDialog).GetField("openSaveButton", Any).GetValue(dialog)).PerformClick();
			};
			timer.Start();
			// The timer is disposed even when run throws, so it cannot keep clicking into the next
			// test.
			try { run(); } finally { timer.Dispose(); }
		}

		/// <summary>
		/// Runs one statement on database db and returns the first column of the first row; the
		/// OleDb types are looked up in the program's own assembly.
		/// </summary>
		static object Sql(int db, string sql)
		{
			Assembly asm = typeof(garreDex.uc_main).Assembly;
			var con = (IDisposable)Activator.CreateInstance(asm.GetType("System.Data.OleDb.OleDbConnection"), "Data Source=" + dbs[db]);
			con.GetType().GetMethod("Open").Invoke(con, null);
			using (con)
			{
				var cmd = Activator.CreateInstance(asm.GetType("System.Data.OleDb.OleDbCommand"), sql, con);
				return cmd.GetType().GetMethod("ExecuteScalar").Invoke(cmd, null);
			}
		}

		/// <summary>
		/// Convert.ToInt64 turns a null result into 0 but throws on DBNull, which is what max on an
		/// empty table returns.
		/// </summary>
		static long Id(int db, string sql) { return Convert.ToInt64(Sql(db, sql)); }

		/// <summary>
		/// Adds a visible account with the given name to the ledger database and returns the
		/// largest bankID, which is the new row while ids only grow.
		/// </summary>
		static long Account(string name)
		{
			Sql(0, "insert into bankTable (bankName, accountType, bankVisible, bankOrder, bankStatus) values ('" + name + "', 0, 1, 99, 'Y')");
			return Id(0, "select max(bankID) from bankTable");
		}

		// The screen as the main window opens it, with a Citi statement (HTML, two withdrawals and a deposit) read in.
		garreDex.uc_main ReadStatement(string account)
		{
			// Eight cells per row: date, comment, withdrawal, deposit and balance fill cells 1, 4,
			// 6, 7 and 8.
			string row = "<tr><td>{0}</td><td></td><td></td><td>{1}</td><td></td><td>{2}</td><td>{3}</td><td>{4}</td></tr>";
			// Five dash rows and a repeated heading row come before the entries, and the three
			// entries move the balance 100,000 → 87,700 → 587,700 → 583,200.
			return ReadFile(account, "<table><tr><td>거래일</td><td>시간</td><td>구분</td><td>적요</td><td>-</td><td>출금</td><td>입금</td><td>잔액</td></tr>"
				+ string.Concat(Enumerable.Repeat(string.Format(row, "-", "-", "-", "-", "-"), 5)) + string.Format(row, "거래일", "적요", "출금", "입금", "잔액")
				+ string.Format(row, day, "동네마트", "12,300", "0", "87,700") + string.Format(row, day, "급여", "0", "500,000", "587,700")
				+ string.Format(row, day, "빵집", "4,500", "0", "583,200") + "</table>");
		}

		// The screen as the main window opens it, with a statement file of the given content read in for the account.
		garreDex.uc_main ReadFile(string account, string content)
		{
			// The screen is added to a shown form before any handler runs, as the main window
			// hosts it.
			var screen = new garreDex.uc_main();
			window.Controls.Add(screen);
			window.Show();
			var banks = Field<ComboBox>(screen, "comboBoxBank");
			// IndexOf gives -1 for an account that is not listed, which leaves the list with no
			// selection.
			banks.SelectedIndex = banks.Items.IndexOf(account);
			// A unique name for each call; the content is HTML even though the name ends in .xls.
			string file = Path.Combine(Path.GetTempPath(), "m002_statement" + Guid.NewGuid().ToString("N") + ".xls");
			File.WriteAllText(file, content);
			// The statement file is deleted even when the read throws.
			try { AsUser(() => Click(screen, "labelReadExcel_Click"), Field<OpenFileDialog>(screen, "openFileDialog1"), file); }
			finally { File.Delete(file); }
			return screen;
		}

		[Fact]
		public void StatementOfChosenAccountIsReadIntoTheGrid()
		{
			long bank = Account("씨티 생활비");
			var list = Field<DataWindowControl>(ReadStatement("씨티 생활비"), "dw_list");

			// The file lists the entries oldest first but the grid holds them newest first, with
			// notetype 1 for the deposit and 2 for the withdrawals.
			Assert.Equal(3, list.RowCount);
			Assert.Equal(new[] { "빵집", "급여", "동네마트" }, Enumerable.Range(1, 3).Select(i => list.GetItemString(i, "acquaintance")));
			Assert.Equal(new[] { "2", "1", "2" }, Enumerable.Range(1, 3).Select(i => list.GetItemString(i, "notetype")));
			Assert.Equal(500000.0, list.GetItemDouble(2, "notemoney"));
			// Every row carries the chosen account's id and name.
			Assert.All(Enumerable.Range(1, 3), i => { Assert.Equal(bank, (long)list.GetItemDouble(i, "bankid")); Assert.Equal("씨티 생활비", list.GetItemString(i, "bankname")); });
		}

		// A KEB statement whose dates carry no time and whose balance passes 2,147,483,647 won.
		[Fact]
		public void KebStatementKeepsItsDatesAndLargeBalances()
		{
			Account("외환 법인");
			// Six cells per row: date, withdrawal, deposit, balance and comment fill cells 1, 3,
			// 4, 5 and 6, and the date is written with dashes.
			string row = "<tr><td>{0}</td><td></td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td></tr>", date = day.Substring(0, 4) + "-" + day.Substring(4, 2) + "-" + day.Substring(6);
			// A first table holding only a heading comes before the data table, and four dash rows
			// separate the heading row from the entries.
			var list = Field<DataWindowControl>(ReadFile("외환 법인", "<table><tr><td>조회</td></tr></table><table>" + string.Format(row, "거래일", "출금", "입금", "잔액", "적요")
				+ string.Concat(Enumerable.Repeat(string.Format(row, "-", "-", "-", "-", "-"), 4))
				+ string.Format(row, date, "12,300", "0", "2,500,000,000", "동네마트") + string.Format(row, date, "0", "500,000", "2,500,500,000", "입금") + "</table>"), "dw_list");

			Assert.Equal(2, list.RowCount);
			// Dates written as yyyy-MM-dd come back as the plain yyyyMMdd string.
			Assert.All(Enumerable.Range(1, 2), i => Assert.Equal(day, list.GetItemString(i, "notedate")));
			// 2,500,000,000 is more than Int32.MaxValue, so both balances survive only if the
			// import keeps them in a wider type; sorting makes the check independent of row order.
			Assert.Equal(new[] { 2500000000.0, 2500500000.0 }, Enumerable.Range(1, 2).Select(i => list.GetItemDouble(i, "bankremain")).OrderBy(x => x));
		}

		// A 경남 statement with a blank and a short row between its entries, and a 신협 statement with a blank row.
		[Fact]
		public void StatementRowsWithoutADateAreSkipped()
		{
			Account("경남 생활비");
			Account("신협 생활비");
			// Both layouts write the date with dots, and the first one adds a time after it.
			string date = day.Substring(0, 4) + "." + day.Substring(4, 2) + "." + day.Substring(6);
			// The blank row has every cell empty, so it carries no date.
			string row = "<tr><td>{0}</td><td></td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td></tr>", blank = string.Format(row, "", "", "", "", "");
			// A blank row and a one-cell summary row sit between the two entries, and neither may
			// become a grid row.
			var kn = Field<DataWindowControl>(ReadFile("경남 생활비", "<table><tr><td>조회</td></tr></table><table>" + string.Format(row, "거래일자", "출금", "입금", "잔액", "적요") + blank
				+ string.Format(row, date + " 10:20", "12,300", "0", "87,700", "동네마트") + blank + "<tr><td>총 2건</td></tr>" + string.Format(row, date + " 11:00", "0", "500,000", "587,700", "급여") + "</table>"), "dw_list");
			// The second layout puts date, withdrawal, deposit and balance in cells 2 to 5 and the
			// comment in cell 8, with a newline after each row.
			row = "<tr><td></td><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td></td><td></td><td>{4}</td></tr>\n";
			// A dash row and an all-empty row sit among the entries.
			var cu = Field<DataWindowControl>(ReadFile("신협 생활비", "<html><head><meta charset='utf-8'></head><body>\n<table width='600'><tr><td>조회</td></tr></table>\n<table width='600'>\n"
				+ string.Format(row, "거래일자", "출금", "입금", "잔액", "적요") + string.Format(row, "-", "", "", "", "") + string.Format(row, date, "12,300", "0", "87,700", "동네마트")
				+ string.Format(row, "", "", "", "", "") + string.Format(row, date, "0", "500,000", "587,700", "급여") + "</table></body></html>"), "dw_list");

			// Unlike the first test, both layouts keep the entries in file order.
			Assert.All(new[] { kn, cu }, list =>
			{
				Assert.Equal(2, list.RowCount);
				Assert.Equal(new[] { "동네마트", "급여" }, Enumerable.Range(1, 2).Select(i => list.GetItemString(i, "acquaintance")));
				Assert.Equal(new[] { "2", "1" }, Enumerable.Range(1, 2).Select(i => list.GetItemString(i, "notetype")));
			});
		}

		[Fact]
		public void TickedRowsAreSavedToTheLedgerWithTheirCategory()
		{
			long bank = Account("씨티 생활비");
			// The root spending category is found by name with parent 0, and the new child is
			// stored under it with a treePath of 0_ followed by the root id.
			long root = Id(0, "select treeID from treeTable where treeName = '지출' and treeParent = 0");
			Sql(0, "insert into treeTable (treeName, treeType, treeParent, treePath) values ('식비', '지출', " + root + ", '0_" + root + "')");
			long food = Id(0, "select max(treeID) from treeTable");
			// Acquaintance count before the save; it must not change, because
			// checkBoxAcquaintance2 is cleared before saving.
			long known = Id(0, "select count(*) from acquaintanceTable");
			var screen = ReadStatement("씨티 생활비");
			var list = Field<DataWindowControl>(screen, "dw_list");

			// Every row is ticked, then the batch controls are filled as picking a category in the
			// tree would fill them.
			Click(screen, "labelSelectAll_Click");
			Field<ComboBox>(screen, "comboBoxBatchType2").SelectedIndex = 1;
			Field<TextBox>(screen, "textBoxBatchData2").Text = "식비";	// what the category tree's pick leaves there
			Field<TextBox>(screen, "textBoxBatchDataID").Text = food.ToString();
			Field<TextBox>(screen, "textBoxBatchDataType").Text = "지출";
			AsUser(() => Click(screen, "labelApplyBatch_Click"));
			Assert.True(list.IsItemNull(2, "treeid"));	// the deposit takes no expense category
			// Unticking the deposit leaves only the two withdrawals to be saved.
			list.SetItemString(2, "savechk", "N");
			Field<CheckBox>(screen, "checkBoxAcquaintance2").Checked = false;
			AsUser(() => Click(screen, "labelSave2_Click"));

			// 12,300 + 4,500 = 16,800 won is stored in noteDetail under the new category for this
			// month, the first six characters of day.
			Assert.Equal(16800L, Id(0, "select sum(noteValue) from noteDetail where nodeID = " + food + " and bankID = " + bank + " and noteDate = '" + day.Substring(0, 6) + "'"));
			// Both withdrawals are also written to bankDetail as type 2 rows that carry a
			// category.
			Assert.Equal(2L, Id(0, "select count(*) from bankDetail where bankID = " + bank + " and bankType = 2 and treeID > 0"));
			Assert.Equal(known, Id(0, "select count(*) from acquaintanceTable"));
			// The grid is empty after the save, and that includes the unticked deposit.
			Assert.Equal(0, list.RowCount);
		}

		[Fact]
		public void BankSettingIsSaved()
		{
			long bank = Account("국민 월급통장");
			var form = new garreDex.FormBankManager();
			// The form is shown inside AsUser so that any message box raised while it loads is
			// answered; DoEvents then handles pending messages before the grid is read.
			AsUser(() => { form.Show(); Application.DoEvents(); });
			var list = Field<DataWindowControl>(form, "dw_list");
			// Single finds the grid row whose bno is the new account, and throws if no row or
			// several rows match.
			int row = Enumerable.Range(1, list.RowCount).Single(i => (long)list.GetItemDouble(i, "bno") == bank);
			list.SetItemString(row, "banktype", "국민은행");
			list.SetItemString(row, "baccount", "123-45-678901");
			list.SetItemString(row, "bpassword", "1234");
			list.SetItemString(row, "bsn", "8001011234567");
			list.SetItemString(row, "bid", "");
			list.SetItemString(row, "bpw", "");
			// The restored bank database is taken to have an empty autoBank, so a count of 0 means
			// this save wrote nothing.
			AsUser(() => Click(form, "labelSave_Click"));
			Assert.Equal(0L, Id(1, "select count(*) from autoBank"));	// 국민은행 needs the internet banking ID

			list.SetItemString(row, "bid", "kbuser");
			// The second save has an ID, and the row is found by the account id, the bank type and
			// that ID.
			AsUser(() => Click(form, "labelSave_Click"));
			form.Close();

			Assert.Equal("123-45-678901", Sql(1, "select bankAccount from autoBank where bankid = " + bank + " and bankType = '국민은행' and bankUserID = 'kbuser'"));
		}

		// The KB personal statement is read through temp files the code names relatively, from the current
		// directory (lanrerel started from the repository root), not the program folder.
		[Fact]
		public void KbStatementImportsWhenStartedOutsideTheProgramFolder()
		{
			Account("국민 생활비");
			// A new folder under the temp path holds kb.xls and becomes the current directory
			// while the read runs.
			string cwd = Environment.CurrentDirectory, dir = Path.Combine(Path.GetTempPath(), "m002_kb" + Guid.NewGuid().ToString("N")), file = Path.Combine(dir, "kb.xls");
			// Seven cells per row: date and time, kind, an empty cell, comment, withdrawal,
			// deposit and balance.
			string table = "<table width='605' border='1' cellspacing='1' cellpadding='4'>", row = "<tr><td>{0}</td><td>{1}</td><td></td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td></tr>";
			Directory.CreateDirectory(dir);
			File.WriteAllText(file, "<html><head><meta http-equiv='Content-Type' content='text/html; charset=utf-8'></head><body>" + table + "<tr><td>조회</td></tr></table>"
				+ table + string.Format(row, "거래일시", "구분", "적요", "출금", "입금", "잔액") + string.Format(row, day.Substring(0, 4) + "." + day.Substring(4, 2) + "." + day.Substring(6) + " 10:20", "체크", "동네마트", "12,300", "0", "87,700") + "</table></body></html>");
			var screen = new garreDex.uc_main();
			window.Controls.Add(screen);
			window.Show();
			var banks = Field<ComboBox>(screen, "comboBoxBank");
			banks.SelectedIndex = banks.Items.IndexOf("국민 생활비");
			// The current directory is changed only around the click and set back in finally,
			// before the folder is deleted.
			Environment.CurrentDirectory = dir;
			try { AsUser(() => Click(screen, "labelReadExcel_Click"), Field<OpenFileDialog>(screen, "openFileDialog1"), file); }
			finally { Environment.CurrentDirectory = cwd; Directory.Delete(dir, true); }

			var list = Field<DataWindowControl>(screen, "dw_list");
			// A single withdrawal row whose amount is parsed from 12,300.
			Assert.Equal(1, list.RowCount);
			Assert.Equal("동네마트", list.GetItemString(1, "acquaintance"));
			Assert.Equal(12300.0, list.GetItemDouble(1, "notemoney"));
		}
	}
}
