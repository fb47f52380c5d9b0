/*
 * Runs the first half of the mideNix 001 screens against the program's own lanrerelData.mdb. Each
 * test seeds rows with plain SQL through Sql, Id, Category and Note, opens a screen inside a fresh
 * uc_main with Open, calls its handlers by name, and checks the screen's DataWindow lists or the
 * database. Message boxes and file dialogs are answered by timers in AsUser and PickFile. Those
 * timers tick on the UI message loop, which keeps running while a handler waits in a modal window.
 * The constructor copies the database aside and Dispose copies it back, so each test starts from
 * the same file.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Sybase.DataWindow;
using Xunit;
using static Tests.Reflect;

namespace Tests
{
	// The screens read lanrerelData.mdb from the program folder: they run alone and put the file back afterwards.
	[CollectionDefinition("MideNixScreens1", DisableParallelization = true)]
	public class MideNixScreens1Collection { }

	// 001 screens, first half, each opened inside mideNix.uc_main as the main window does.
	[Collection("MideNixScreens1")]
	public class MideNixScreens1Tests : IDisposable
	{
		/// <summary>
		/// Database path used by the screens; Sql opens this same file, so rows seeded here are
		/// what the screens read.
		/// </summary>
		static readonly string db = Path.Combine(Application.StartupPath, "lanrerelData.mdb");
		/// <summary>
		/// Temporary copy of the database taken before each test; Dispose copies it back over db
		/// and then deletes it.
		/// </summary>
		readonly string saved = Path.GetTempFileName();
		/// <summary>
		/// Host window for uc_main. Open shows it, so the screens and the dialogs that the timers
		/// look for actually appear.
		/// </summary>
		readonly Form window = new Form { Size = new System.Drawing.Size(1250, 620) };
		/// <summary>
		/// Today as yyyyMMdd, the form Note splits into month and day columns. Entries seeded on
		/// this date fall in the period the assertions expect the screens to show.
		/// </summary>
		readonly string today = DateTime.Today.ToString("yyyyMMdd");

		/// <summary>
		/// xUnit builds a new instance for every test, so the copy is taken before each one.
		/// Overwrite is on because GetTempFileName has already created an empty file at that path.
		/// </summary>
		public MideNixScreens1Tests() { File.Copy(db, saved, true); }

		public void Dispose()
		{
			// The window and the screens it hosts are disposed before the saved database is copied
			// back over db.
			window.Dispose();
			File.Copy(saved, db, true);
			File.Delete(saved);
		}

		// The screen as the main window shows it: a direct child of uc_main.
		T Open<T>(T screen) where T : Control
		{
			// Every call makes a new uc_main for user tester and fills the shared window with it.
			// A test that opens two screens therefore stacks two uc_main controls in the same
			// window.
			var main = new mideNix.uc_main("tester") { Dock = DockStyle.Fill };
			window.Controls.Add(main);
			window.Show();
			main.showScreen(screen);
			// DoEvents runs the queued messages from showing the screen before the test reads its
			// lists.
			Application.DoEvents();
			return screen;
		}

		// Runs `run` while a timer answers every message box with OK/Yes (or its first button).
		static void AsUser(Action run)
		{
			// A WinForms Timer ticks on the UI thread. The message loop of a modal box keeps
			// running, so a tick can close the box while run is still blocked inside it.
			var timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				// Help memo windows are closed rather than answered. ToArray takes a snapshot
				// because closing a form changes Application.OpenForms while it is being
				// enumerated.
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name.StartsWith("FormShowHelpMemo")).ToArray()) f.Close();
				// Message boxes are found by their form type name. In each visible one the OK or
				// Yes button is clicked when present, otherwise the first button, so a Yes/No
				// question is answered Yes.
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToArray())
				{
					var buttons = f.Controls.OfType<Button>().ToList();
					(buttons.FirstOrDefault(b => b.Text == "OK" || b.Text == "Yes") ?? buttons[0]).PerformClick();
				}
			};
			timer.Start();
			// finally disposes the timer even when run throws, so no timer is left clicking
			// buttons during later tests.
			try { run(); } finally { timer.Dispose(); }
		}

		// 예금/적금's 추가: a new ordinary account with its opening balance, then 저장.
		static void AddAccount(mideNix.uc_allProperty screen, string name, double money)
		{
			// dw_listBank is the account list that 추가 and 저장 work on.
			var banks = Field<DataWindowControl>(screen, "dw_listBank");
			// The setters below write to CurrentRow, so they rely on 추가 leaving the new row
			// current. Any message raised by adding is answered.
			AsUser(() => Click(screen, "labelBankAdd_Click"));
			banks.SetItemString(banks.CurrentRow, "bankName", name);
			banks.SetItemDouble(banks.CurrentRow, "bankMoney", money);
			// accountType 0 and bankStatus Y match the ordinary accounts the tests seed directly
			// with SQL.
			banks.SetItemDouble(banks.CurrentRow, "accountType", 0);
			banks.SetItemString(banks.CurrentRow, "bankStatus", "Y");
			AsUser(() => Click(screen, "labelBankSave_Click"));
		}

		// Runs `run` (message boxes answered) while the user types `file` into the file dialog, or cancels it (null).
		static void PickFile(FileDialog dialog, string file, Action run)
		{
			// Ticks every 100 ms until the dialog's file-name box is visible, then types file into
			// it and presses the open/save button, or the cancel button when file is null.
			var timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				// fileNameComboBox, openSaveButton and cancelButton are read by reflection from
				// FileDialog's own fields, since the dialog exposes no public way to press its
				// buttons.
				var name = (ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(dialog);
				// Before the dialog is shown the box is not visible, so the early ticks do
				// nothing.
				if (!name.Visible) return;
				name.Text = file;
				((Button)typeof(FileDialog).GetField(file == null ? "cancelButton" : "openSaveButton", Any).GetValue(dialog)).PerformClick();
			};
			timer.Start();
			// run also goes through AsUser, so message boxes the handler shows after the file is
			// chosen are answered as well; the two timers run side by side.
			try { AsUser(run); } finally { timer.Dispose(); }
		}

		static object Sql(string sql)
		{
			// The connection and command types are looked up by their full names in the assembly
			// of uc_main, created with Activator, and driven by method name through Call.
			Assembly asm = typeof(mideNix.uc_main).Assembly;
			// The connection string gives only the data source, the same db path the screens read.
			var con = Activator.CreateInstance(asm.GetType("System.Data.OleDb.OleDbConnection"), "Data Source=" + db);
			Call(con, "Open");
			// ExecuteScalar returns the first column of the first row, which Id uses. For insert
			// and create statements the result is ignored. The connection is closed in finally
			// even when the statement throws.
			try { return Call(Activator.CreateInstance(asm.GetType("System.Data.OleDb.OleDbCommand"), sql, con), "ExecuteScalar"); }
			finally { Call(con, "Close"); }
		}

		/// <summary>
		/// Turns a scalar such as count(*), sum(...) or max(...) into a long for the assertions.
		/// </summary>
		static long Id(string sql) { return Convert.ToInt64(Sql(sql)); }

		// A category under 수입 or 지출; returns its treeID.
		static long Category(string name, string type)
		{
			// root is the top-level node named after the type, 수입 or 지출, with treeParent 0.
			long root = Id("select treeID from treeTable where treeName = '" + type + "' and treeParent = 0");
			// The new node sits under root with a path of 0_ followed by root, for example 0_7
			// when root is 7.
			Sql("insert into treeTable (treeName, treeType, treeParent, treePath) values ('" + name + "', '" + type + "', " + root + ", '0_" + root + "')");
			// max(treeID) is taken as the id just inserted. This holds because the collection runs
			// its tests one at a time.
			return Id("select max(treeID) from treeTable");
		}

		// A ledger entry; paytype 0 cash, 3 a credit card charge.
		static void Note(long node, int money, string date, int payType = 0, long card = 0, string who = " ", string payDate = null)
		{
			// With no payDate the entry is settled on its own date, as cash is.
			payDate = payDate ?? date;
			// Both dates are yyyyMMdd strings cut at six characters: yyyyMM goes to the month
			// column and the last two digits to the day column. Memo is a single space,
			// acquaintance defaults to one, and payID is 0.
			Sql("insert into noteDetail (nodeID, noteValue, noteDate, noteDateDay, payType, cardID, acquaintance, noteMemo, payDate, payDateDay, payID) values (" + node + ", " + money + ", '" + date.Substring(0, 6) + "', '" + date.Substring(6) + "', " + payType + ", " + card + ", '" + who + "', ' ', '" + payDate.Substring(0, 6) + "', '" + payDate.Substring(6) + "', 0)");
		}

		static int Find(DataWindowControl dw, string column, string value)
		{
			// DataWindow rows count from 1, so 0 means not found; the first matching row is
			// returned.
			for (int i = 1; i <= dw.RowCount; i++) if (dw.GetItemString(i, column) == value) return i;
			return 0;
		}

		/// <summary>
		/// Adds a partner with 추가 and fills the last row, which is the new one, then saves. The
		/// result is checked both in acquaintanceTable and in the list after loadList reloads it.
		/// </summary>
		[Fact]
		public void AcquaintanceAddedAndSavedIsListed()
		{
			var screen = Open(new mideNix.uc_acquaintanceManager());
			var list = Field<DataWindowControl>(screen, "dw_list");
			Click(screen, "labelAdd_Click");
			list.SetItemString(list.RowCount, "acquaintance", "동네마트");
			list.SetItemString(list.RowCount, "a_tel", "02-123-4567");
			AsUser(() => Click(screen, "labelSave_Click"));

			Assert.Equal(1L, Id("select count(*) from acquaintanceTable where acquaintance = '동네마트' and a_tel = '02-123-4567'"));
			screen.loadList();
			Assert.True(Find(list, "acquaintance", "동네마트") > 0);
		}

		/// <summary>
		/// Two entries of 3000 and 7000 for 동네마트 should give one summary row with a_count 2 and
		/// a_amount 10000, and dw_detail should list both entries.
		/// </summary>
		[Fact]
		public void AcquaintanceStatusTotalsEntriesPerPartner()
		{
			long food = Category("식비", "지출");
			Sql("insert into acquaintanceTable (acquaintance, a_memo, a_tel, a_address) values ('동네마트', ' ', ' ', ' ')");
			Note(food, 3000, today, who: "동네마트");
			Note(food, 7000, today, who: "동네마트");
			var screen = Open(new mideNix.uc_acquaintanceStatus());
			screen.loadList();

			var list = Field<DataWindowControl>(screen, "dw_list");
			int row = Find(list, "acquaintance", "동네마트");
			Assert.Equal(2, list.GetItemDouble(row, "a_count"));
			Assert.Equal(10000, list.GetItemDouble(row, "a_amount"));
			Assert.Equal(2, Field<DataWindowControl>(screen, "dw_detail").RowCount);
		}

		/// <summary>
		/// Seeds one account with a 500000 deposit (bankType 1) and a 120000 withdrawal (bankType
		/// 2), then 50000 income and 20000 spending in cash.
		/// </summary>
		[Fact]
		public void BalanceSheetTotalsKnownEntries()
		{
			Sql("insert into bankTable (bankName, bankdate, accountType, bankVisible, bankStatus) values ('저축통장', '" + today + "', 0, 1, 'Y')");
			long bank = Id("select max(bankID) from bankTable");
			Sql("insert into bankDetail (bankID, bankDate, bankDateDay, bankMoney, bankType, cardid) values (" + bank + ", '" + today.Substring(0, 6) + "', '01', 500000, 1, -1)");
			Sql("insert into bankDetail (bankID, bankDate, bankDateDay, bankMoney, bankType) values (" + bank + ", '" + today.Substring(0, 6) + "', '01', 120000, 2)");
			Note(Category("월급", "수입"), 50000, today);
			Note(Category("식비", "지출"), 20000, today);
			var screen = Open(new mideNix.uc_balanceSheet());
			screen.readData();

			// The account row should read 500000 − 120000 = 380000, and the cash row 50000 − 20000
			// + 120000 = 150000.
			var list = Field<DataWindowControl>(screen, "dw_list");
			Assert.Equal(380000, list.GetItemDouble(Find(list, "notename", "저축통장"), "notemoney"));
			Assert.Equal(150000, list.GetItemDouble(Find(list, "group3", "현금"), "notemoney"));	// the withdrawal has no ledger entry (treeid 0, cardid -1): cash taken out
		}

		/// <summary>
		/// A credit card (cardType 2) paying from 결제통장 on day 25 gets two charges due next month.
		/// The screen should show one coming payment of 12000 + 8000 = 20000, with both charges in
		/// its detail.
		/// </summary>
		[Fact]
		public void CardPayListsComingPaymentOfCreditCard()
		{
			Sql("insert into bankTable (bankName, accountType, bankVisible, bankStatus) values ('결제통장', 0, 1, 'Y')");
			long bank = Id("select max(bankID) from bankTable");
			Sql("insert into cardTable (cardName, cardMemo, cardType, bankID, cardVisible, cardStatus, cardPayDay) values ('신용', '우리카드', 2, " + bank + ", 1, 'Y', '25')");
			long card = Id("select max(cardid) from cardTable");
			long food = Category("식비", "지출");
			// pay is next month's yyyyMM followed by 25, the card's cardPayDay.
			string pay = DateTime.Today.AddMonths(1).ToString("yyyyMM") + "25";
			Note(food, 12000, today, 3, card, payDate: pay);
			Note(food, 8000, today, 3, card, payDate: pay);
			var screen = Open(new mideNix.uc_cardPay());
			screen.readDw();

			var list = Field<DataWindowControl>(screen, "dw_cardList");
			Assert.Equal(1, list.RowCount);
			Assert.Equal(pay, list.GetItemString(1, "paydate"));
			Assert.Equal(20000, list.GetItemDouble(1, "realpay"));
			Assert.Equal(2, Field<DataWindowControl>(screen, "dw_cardDetail").RowCount);
		}

		/// <summary>
		/// Nine cards 카드1 to 카드9 are charged c × 1000 each. The last one also gets thirteen
		/// categories of k × 100, which add up to 9100, so 카드9 totals 9000 + 9100 = 18100.
		/// </summary>
		[Fact]
		public void CardAnalysisChartsLargestCardsAndCategories()
		{
			long food = Category("식비", "지출");
			for (int c = 1; c <= 9; c++)
			{
				Sql("insert into cardTable (cardName, cardMemo, cardType, cardVisible, cardOrder) values ('카드', '카드" + c + "', 2, 1, " + c + ")");
				Note(food, c * 1000, today, 3, Id("select max(cardid) from cardTable"));
			}
			long top = Id("select max(cardid) from cardTable");
			for (int k = 1; k <= 13; k++) Note(Category("항목" + k, "지출"), k * 100, today, 3, top);
			var screen = Open(new mideNix.uc_cardAnalysis());
			screen.readData();

			var pie = Field<DataWindowControl>(screen, "dw_cardGraph");
			// The largest card comes first, its title padded with one space on each side.
			Assert.Equal(" 카드9 ", pie.GetItemString(1, "title1"));
			// Rows 1 to 8 are 카드9 down to 카드2, and row 9 groups the rest as [기타]; here that is
			// only 카드1's 1000.
			Assert.Equal("[기타]", pie.GetItemString(9, "title1"));
			Assert.Equal(1000, pie.GetItemDouble(9, "data1"));
			var bars = Field<DataWindowControl>(screen, "dw_cardDetail");
			// The bars break the top card down by category, and 식비 at 9000 is the largest.
			Assert.Equal(9000, bars.GetItemDouble(1, "data1"));
			// The smallest categories, 항목1 and 항목2, are expected in [기타]: 100 + 200 = 300.
			Assert.Equal("[기타]", bars.GetItemString(bars.RowCount, "title1"));
			Assert.Equal(300, bars.GetItemDouble(bars.RowCount, "data1"));
		}

		[Fact]
		public void CashStatsRunsDailyCashBalance()
		{
			// Cash of 50000 in and 20000 out today should leave 30000 on today's row.
			Note(Category("월급", "수입"), 50000, today);
			Note(Category("식비", "지출"), 20000, today);
			var screen = Open(new mideNix.uc_cashStas());
			screen.readData();

			var list = Field<DataWindowControl>(screen, "dw_list");
			int row = Find(list, "cdate", today);
			// The list is expected to hold one row per day of the month up to today, so RowCount
			// equals today's day number.
			Assert.Equal(DateTime.Today.Day, list.RowCount);
			Assert.Equal(50000, list.GetItemDouble(row, "cin"));
			Assert.Equal(20000, list.GetItemDouble(row, "cout"));
			Assert.Equal(30000, list.GetItemDouble(row, "cremain"));
		}

		[Fact]
		public void BudgetCompareShowsBudgetBesideSpending()
		{
			long food = Category("식비", "지출");
			// The budget column is named bmonth followed by the month number, so in March the
			// 300000 goes into bmonth3 for the current year.
			Sql("insert into budgetList (treeID, byear, bmonth" + DateTime.Today.Month + ") values (" + food + ", " + DateTime.Today.Year + ", 300000)");
			Note(food, 45000, today);
			var screen = Open(new mideNix.uc_budgetCompare());
			screen.setData(1);
			screen.setStartDay();
			screen.readData();

			var list = Field<DataWindowControl>(screen, "dw_list");
			int row = Find(list, "treename", "식비");
			Assert.Equal(300000, list.GetItemDouble(row, "budget"));
			// The budget of 300000 and the 45000 spent should sit side by side on the 식비 row.
			Assert.Equal(45000, list.GetItemDouble(row, "datavalue"));
		}

		[Fact]
		public void CardStatementImportedLandsInLedgerUnderPickedCategory()
		{
			Sql("insert into bankTable (bankName, accountType, bankVisible, bankStatus) values ('결제통장', 0, 1, 'Y')");
			long bank = Id("select max(bankID) from bankTable");
			Sql("insert into cardTable (cardName, cardMemo, cardType, cardCompany, bankID, cardVisible, cardStatus) values ('씨티', '씨티체크', 1, 11, " + bank + ", 1, 'Y')");
			long food = Category("식비", "지출");
			// A unique temporary name, so leftovers from other runs cannot be read.
			string file = Path.Combine(Path.GetTempPath(), "m001b_city" + Guid.NewGuid().ToString("N") + ".xls");
			string day = DateTime.Today.ToString("yyyy-MM-dd");
			// The statement is an HTML table under a .xls name: a header, a 합계 row of 0, then
			// purchases of 12,300 and 4,500 written with thousands separators.
			File.WriteAllText(file, "<table><tr><td>이용일</td><td>카드</td><td>가맹점</td><td>금액</td><td>-</td><td>구분</td></tr>"
				+ "<tr><td>합계</td><td></td><td></td><td>0</td><td></td><td></td></tr>"
				+ "<tr><td>" + day + "</td><td>1234</td><td>동네마트</td><td>12,300</td><td></td><td>일반</td></tr>"
				+ "<tr><td>" + day + "</td><td>1234</td><td>빵집</td><td>4,500</td><td></td><td>일반</td></tr></table>");
			var screen = Open(new mideNix.uc_autoCard());
			screen.loadCardData();
			// Index 1 of the list filled by loadCardData is expected to be the one card seeded
			// above.
			Field<ComboBox>(screen, "comboBoxCard").SelectedIndex = 1;
			// The statement is deleted whether or not the import succeeds.
			try { PickFile(Field<OpenFileDialog>(screen, "openFileDialog1"), file, () => Click(screen, "labelRegisterCardData_Click")); } finally { File.Delete(file); }

			var list = Field<DataWindowControl>(screen, "dw_list");
			// Only the two purchases become rows; the header and the 합계 row do not.
			Assert.Equal(2, list.RowCount);
			// Batch type 1 with 식비 and its treeID assigns that category to the imported rows
			// before they are saved.
			Field<ComboBox>(screen, "comboBoxBatchType").SelectedIndex = 1;
			Field<TextBox>(screen, "textBoxBatchData").Text = "식비";
			Field<TextBox>(screen, "textBoxBatchDataID").Text = food.ToString();
			AsUser(() => Click(screen, "labelBatchApply_Click"));
			AsUser(() => Click(screen, "labelSave_Click"));

			// 12300 + 4500 = 16800 should be stored under 식비 as card entries dated this month.
			Assert.Equal(16800L, Id("select sum(noteValue) from noteDetail where nodeID = " + food + " and cardID > 0 and noteDate = '" + today.Substring(0, 6) + "'"));
			// Each imported line should leave one cardHistoryTable row, two in all.
			Assert.Equal(2L, Id("select count(*) from cardHistoryTable"));
		}

		[Fact]
		public void CardStatementNamedInCapitalsIsKeptAndItsTenMonthInstalmentRead()
		{
			Sql("insert into bankTable (bankName, accountType, bankVisible, bankStatus) values ('결제통장', 0, 1, 'Y')");
			Sql("insert into cardTable (cardName, cardMemo, cardType, cardCompany, bankID, cardVisible, cardStatus) values ('씨티', '씨티체크', 1, 11, " + Id("select max(bankID) from bankTable") + ", 1, 'Y')");
			// Both the file name and its extension are in capitals.
			string file = Path.Combine(Path.GetTempPath(), "M001B_CITY" + Guid.NewGuid().ToString("N").ToUpper() + ".XLS"), day = DateTime.Today.ToString("yyyy-MM-dd");
			File.WriteAllText(file, "<table><tr><td>이용일</td><td>카드</td><td>가맹점</td><td>금액</td><td>-</td><td>구분</td></tr><tr><td>합계</td><td></td><td></td><td>0</td><td></td><td></td></tr>"
				+ "<tr><td>" + day + "</td><td>1234</td><td>동네마트</td><td>12,300</td><td></td><td>일반</td></tr><tr><td>" + day + "</td><td>1234</td><td>가전마트</td><td>300,000</td><td></td><td>10개월</td></tr></table>");
			var screen = Open(new mideNix.uc_autoCard());
			screen.loadCardData();
			Field<ComboBox>(screen, "comboBoxCard").SelectedIndex = 1;
			try
			{
				PickFile(Field<OpenFileDialog>(screen, "openFileDialog1"), file, () => Click(screen, "labelRegisterCardData_Click"));
				Assert.True(File.Exists(file));	// the statement itself is not taken for a temporary copy
			}
			finally { File.Delete(file); }

			var list = Field<DataWindowControl>(screen, "dw_list");
			Assert.Equal(2, list.RowCount);
			int row = Find(list, "acquaintance", "가전마트");
			// The 10개월 purchase of 300,000 becomes paytype 10, and paymonthtext shows 0 of 10
			// months.
			Assert.Equal(10d, list.GetItemDouble(row, "paytype"));
			Assert.Equal("0/10", list.GetItemString(row, "paymonthtext"));
		}

		/// <summary>
		/// The opening balance typed into bankMoney should be stored as a bankDetail row of 250000
		/// and shown again in the list.
		/// </summary>
		[Fact]
		public void BankAddedIsSavedWithOpeningBalance()
		{
			var screen = Open(new mideNix.uc_allProperty());
			screen.readDw();
			var banks = Field<DataWindowControl>(screen, "dw_listBank");
			AddAccount(screen, "급여통장", 250000);

			// bankVisible = 1 picks out the account that is shown in the list.
			long bank = Id("select bankID from bankTable where bankName = '급여통장' and bankVisible = 1");
			Assert.Equal(250000L, Id("select sum(bankMoney) from bankDetail where bankID = " + bank));
			Assert.Equal(250000, banks.GetItemDouble(Find(banks, "bankName", "급여통장"), "bankMoney"));
		}

		[Fact]
		public void CheckCardSavedCanBeRenamedAndSavedAgain()
		{
			// Every column the card's payment account needs is filled, so it is offered as
			// cardpaybank.
			Sql("insert into bankTable (bankName, bankMoney, accountType, bankVisible, bankStatus, bankOrder, bankAccountNumber, bankMemo, bankdate) values ('결제통장', 0, 0, 1, 'Y', 1, ' ', ' ', '" + today + "')");
			long bank = Id("select max(bankID) from bankTable");
			var screen = Open(new mideNix.uc_allProperty());
			screen.readDw();
			var cards = Field<DataWindowControl>(screen, "dw_listCard");
			AsUser(() => Click(screen, "labelCardAdd_Click"));
			// The new card row is taken from CurrentRow after 추가.
			int row = cards.CurrentRow;
			cards.SetItemString(row, "cardmemo", "생활체크");
			// cardtype 1 and cardcompany 11 give a check card like the ones the import tests seed.
			cards.SetItemDouble(row, "cardtype", 1);
			cards.SetItemDouble(row, "cardpaybank", bank);
			cards.SetItemDouble(row, "cardcompany", 11);
			AsUser(() => Click(screen, "labelCardSave_Click"));
			Assert.Equal(1L, Id("select count(*) from cardTable where cardMemo = '생활체크' and cardType = 1"));

			row = Find(cards, "cardmemo", "생활체크");
			cards.SetItemString(row, "cardmemo", "장보기체크");
			// row_status is set to U by hand so the screen treats the row as changed on the second
			// save.
			cards.SetItemString(row, "row_status", "U");
			AsUser(() => Click(screen, "labelCardSave_Click"));
			Assert.Equal(1L, Id("select count(*) from cardTable where cardMemo = '장보기체크'"));
		}

		[Fact]
		public void AcquaintanceAnalysisListsPartnersAndTheirCategories()
		{
			// Two categories of spending for one partner: 9000 for 식비 and 1000 for 간식.
			long food = Category("식비", "지출"), snack = Category("간식", "지출");
			Sql("insert into acquaintanceTable (acquaintance, a_memo, a_tel, a_address) values ('동네마트', ' ', ' ', ' ')");
			Note(food, 9000, today, who: "동네마트");
			Note(snack, 1000, today, who: "동네마트");
			var screen = Open(new mideNix.uc_acquaintanceAnalysis());
			screen.loadList();

			var list = Field<DataWindowControl>(screen, "dw_list");
			// The total is 9000 + 1000 = 10000, and dw_detailGraph should have one row per
			// category, two here.
			Assert.Equal(10000, list.GetItemDouble(Find(list, "acquaintance", "동네마트"), "a_amount"));
			Assert.Equal(2, Field<DataWindowControl>(screen, "dw_detailGraph").RowCount);
		}

		[Fact]
		public void CashFlowSplitsOnlyCashByCategory()
		{
			// Seeds cash income of 50000, 20000 on 식비, 10000 on 교통, and a 7000 식비 charge on card 1
			// (payType 3).
			Note(Category("월급", "수입"), 50000, today);
			long food = Category("식비", "지출");
			Note(food, 20000, today);
			Note(Category("교통", "지출"), 10000, today);
			Note(food, 7000, today, 3, 1);
			var screen = Open(new mideNix.uc_cashFlow());
			screen.readData();

			var output = Field<DataWindowControl>(screen, "dw_cashOutList");
			// The card charge is left out, so the out list has two rows and 식비 shows 20000 rather
			// than 27000.
			Assert.Equal(2, output.RowCount);
			Assert.Equal(20000, output.GetItemDouble(Find(output, "treeName", "식비"), "notemoney"));
			Assert.Equal(50000, Field<DataWindowControl>(screen, "dw_cashInList").GetItemDouble(1, "notemoney"));
		}

		[Fact]
		public void AcquaintanceGroupAddedIsSavedAndOffered()
		{
			var screen = Open(new mideNix.uc_acquaintanceManager());
			var group = Field<DataWindowControl>(screen, "dw_group");
			// Counts the groups offered in the drop-down of dw_list's agno column before adding
			// one.
			int offered = Field<DataWindowControl>(screen, "dw_list").GetChild("agno").RowCount;
			Click(screen, "label7_Click");
			// The new group is expected at row 1 of dw_group.
			group.SetItemString(1, "agname", "동창회");
			AsUser(() => Click(screen, "label5_Click"));

			Assert.Equal(1L, Id("select count(*) from acquaintanceGroup where agName = '동창회'"));
			Assert.True(Find(group, "agname", "동창회") > 0);
			// After saving, the drop-down should offer exactly one more group.
			Assert.Equal(offered + 1, Field<DataWindowControl>(screen, "dw_list").GetChild("agno").RowCount);
		}

		[Fact]
		public void CashStatsExcelIsWrittenOnlyToTheNamedFile()
		{
			Note(Category("월급", "수입"), 50000, today);
			var screen = Open(new mideNix.uc_cashStas());
			screen.readData();
			var dialog = Field<SaveFileDialog>(screen, "saveFileDialog1");
			// unnamed is the name the dialog was preset to, resolved against the current folder;
			// file is a unique temporary path.
			string unnamed = Path.Combine(Environment.CurrentDirectory, dialog.FileName), file = Path.Combine(Path.GetTempPath(), "m001b" + Guid.NewGuid().ToString("N") + ".xls");
			// Cancelling the dialog must not write anything under the preset name.
			PickFile(dialog, null, () => Click(screen, "labelSaveExcel_Click"));
			Assert.False(File.Exists(unnamed));

			PickFile(dialog, file, () => Click(screen, "labelSaveExcel_Click"));
			// The named file should hold the 50000 income. It is deleted even when the assertion
			// fails.
			try { Assert.Contains("50000", File.ReadAllText(file)); } finally { File.Delete(file); }
		}

		// A date box holding no yyyy/MM/dd date is refused with a message, and the loading window closes.
		[Fact]
		public void CashStatsRefusesMalformedDateAndClosesItsLoadingWindow()
		{
			var screen = Open(new mideNix.uc_cashStas());
			// A month of 13, a one-digit month and day, and a word: each must be refused.
			foreach (string date in new[] { "2024/13/01", "2024/1/5", "어제" })
			{
				Field<TextBox>(screen, "textBoxDateFrom").Text = date;
				AsUser(() => Click(screen, "labelLoadList_Click"));
				// After each refusal no FormLoading may remain open.
				Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is mideNix.FormLoading);
			}
		}

		// A card file with no table gets the code's message and leaves the screen usable; the partners
		// the next import saves (by name only) are listed by 거래처 관리 and 거래처별 현황.
		[Fact]
		public void WrongCardFileIsRefusedAndTheNextImportsWithItsPartnersListed()
		{
			Sql("insert into bankTable (bankName, accountType, bankVisible, bankStatus) values ('결제통장', 0, 1, 'Y')");
			Sql("insert into cardTable (cardName, cardMemo, cardType, cardCompany, bankID, cardVisible, cardStatus) values ('씨티', '씨티체크', 1, 11, " + Id("select max(bankID) from bankTable") + ", 1, 'Y')");
			long food = Category("식비", "지출");
			// The good statement has the same name as the bad one, with _wrong replaced by _city.
			string wrong = Path.Combine(Path.GetTempPath(), "m001b_wrong" + Guid.NewGuid().ToString("N") + ".xls"), file = wrong.Replace("_wrong", "_city"), day = DateTime.Today.ToString("yyyy-MM-dd");
			// The bad file is an HTML page with no table in it.
			File.WriteAllText(wrong, "<html><body>조회된 내역이 없습니다.</body></html>");
			File.WriteAllText(file, "<table><tr><td>이용일</td><td>카드</td><td>가맹점</td><td>금액</td><td>-</td><td>구분</td></tr><tr><td>합계</td><td></td><td></td><td>0</td><td></td><td></td></tr>"
				+ "<tr><td>" + day + "</td><td>1234</td><td>동네마트</td><td>12,300</td><td></td><td>일반</td></tr><tr><td>" + day + "</td><td>1234</td><td>빵집</td><td>4,500</td><td></td><td>일반</td></tr></table>");
			var screen = Open(new mideNix.uc_autoCard());
			screen.loadCardData();
			var cards = Field<ComboBox>(screen, "comboBoxCard");
			var dialog = Field<OpenFileDialog>(screen, "openFileDialog1");
			try
			{
				cards.SelectedIndex = 1;
				PickFile(dialog, wrong, () => Click(screen, "labelRegisterCardData_Click"));
				Assert.Equal(0, cards.SelectedIndex);	// the code's catch at Open: message shown, card choice reset
				// The card has to be chosen again because the refusal set the selection back to 0.
				cards.SelectedIndex = 1;
				PickFile(dialog, file, () => Click(screen, "labelRegisterCardData_Click"));
			}
			finally { File.Delete(wrong); File.Delete(file); }
			// The second import gives its two purchases, unaffected by the failed one before it.
			Assert.Equal(2, Field<DataWindowControl>(screen, "dw_list").RowCount);
			Field<ComboBox>(screen, "comboBoxBatchType").SelectedIndex = 1;
			Field<TextBox>(screen, "textBoxBatchData").Text = "식비";
			Field<TextBox>(screen, "textBoxBatchDataID").Text = food.ToString();
			AsUser(() => Click(screen, "labelBatchApply_Click"));
			AsUser(() => Click(screen, "labelSave_Click"));

			mideNix.uc_acquaintanceManager manager = null;
			mideNix.uc_acquaintanceStatus status = null;
			// Both screens are opened and loaded under AsUser so any message they raise is
			// answered. Each Open adds another uc_main to the same window.
			AsUser(() => { manager = Open(new mideNix.uc_acquaintanceManager()); manager.loadList(); status = Open(new mideNix.uc_acquaintanceStatus()); status.loadList(); });
			foreach (string who in new[] { "동네마트", "빵집" })
			{
				// The partners created by the import, by name alone, should appear in both lists.
				Assert.True(Find(Field<DataWindowControl>(manager, "dw_list"), "acquaintance", who) > 0);
				Assert.True(Find(Field<DataWindowControl>(status, "dw_list"), "acquaintance", who) > 0);
			}
		}

		// A Lotte statement that is a workbook, not a saved page, is read from the file the user picked.
		[Fact]
		public void LotteStatementWorkbookIsReadFromThePickedFile()
		{
			Sql("insert into bankTable (bankName, accountType, bankVisible, bankStatus) values ('결제통장', 0, 1, 'Y')");
			Sql("insert into cardTable (cardName, cardMemo, cardType, cardCompany, bankID, cardVisible, cardStatus) values ('롯데', '롯데체크', 1, 8, " + Id("select max(bankID) from bankTable") + ", 1, 'Y')");
			// text is the tab-separated source. SaveAsExcelFile(text) writes the workbook to text
			// + .xls, which is file.
			string text = Path.Combine(Path.GetTempPath(), "m001b_lotte" + Guid.NewGuid().ToString("N")), file = text + ".xls";
			// A header, a filler row with amount 0 and 취소 N, then one purchase of 12300 marked N.
			File.WriteAllText(text, "이용일\t카드\t구분\t가맹점\t-\t금액\t-\t할부\t-\t취소\n-\t\t\t\t\t0\t\t-\t\tN\n" + DateTime.Today.ToString("yyyy-MM-dd") + "\t1234\t\t동네마트\t\t12300\t\t-\t\tN\n");
			var screen = Open(new mideNix.uc_autoCard());
			screen.SaveAsExcelFile(text);	// the reader takes the second sheet in name order: Sheet0 goes before Sheet1
			// The .xls here is a zip package, and xl/workbook.xml in it lists the sheets.
			using (var zip = System.IO.Compression.ZipFile.Open(file, System.IO.Compression.ZipArchiveMode.Update))
			{
				var entry = zip.GetEntry("xl/workbook.xml");
				string xml;
				using (var r = new StreamReader(entry.Open())) xml = r.ReadToEnd();
				// The entry is deleted and created again because its whole content is replaced.
				entry.Delete();
				// Adds a second sheet entry named Sheet0 that reuses relationship rId1, so the
				// workbook lists two sheets.
				using (var w = new StreamWriter(zip.CreateEntry("xl/workbook.xml").Open())) w.Write(xml.Replace("</sheets>", "<sheet name=\"Sheet0\" sheetId=\"2\" r:id=\"rId1\"/></sheets>"));
			}
			screen.loadCardData();
			Field<ComboBox>(screen, "comboBoxCard").SelectedIndex = 1;
			// The source and the workbook are removed whatever the import does.
			try { PickFile(Field<OpenFileDialog>(screen, "openFileDialog1"), file, () => Click(screen, "labelRegisterCardData_Click")); } finally { File.Delete(text); File.Delete(file); }

			var list = Field<DataWindowControl>(screen, "dw_list");
			// One purchase row, read with its amount of 12300.
			Assert.Equal(1, list.RowCount);
			Assert.Equal(12300, list.GetItemDouble(1, "notemoney"));
		}

		// A Lotte domestic-use statement (its workbook kept beside it with "_t" appended): the row marked 일시불 in the
		// months column is stored as a lump sum, the 3 개월 row as a three-month instalment.
		[Fact]
		public void LotteDomesticStatementRowMarkedLumpSumIsStoredAsLumpSum()
		{
			Sql("insert into bankTable (bankName, accountType, bankVisible, bankStatus) values ('결제통장', 0, 1, 'Y')");
			Sql("insert into cardTable (cardName, cardMemo, cardType, cardCompany, bankID, cardVisible, cardStatus) values ('롯데', '롯데체크', 1, 8, " + Id("select max(bankID) from bankTable") + ", 1, 'Y')");
			// file is an HTML page titled 국내이용내역 상세; the workbook made from text is moved next to
			// it as file followed by _t.
			string text = Path.Combine(Path.GetTempPath(), "m001b_lotte" + Guid.NewGuid().ToString("N")), file = text + "_page.xls", day = DateTime.Today.ToString("yyyy-MM-dd");
			File.WriteAllText(file, "<html><body>국내이용내역 상세</body></html>");
			// Eight filler rows, then a 일시불 purchase of 12300 and a 3 개월 purchase of 300000 whose
			// last column is 3.
			File.WriteAllText(text, string.Concat(Enumerable.Repeat("-\t-\t-\t-\t-\t-\t-\t-\n", 8)) + day + "\t1234\t-\t동네마트\t일시불\t-\t12300\t-\n" + day + "\t1234\t-\t가전마트\t3 개월\t-\t300000\t3\n");
			var screen = Open(new mideNix.uc_autoCard());
			screen.SaveAsExcelFile(text);
			File.Move(text + ".xls", file + "_t");
			screen.loadCardData();
			Field<ComboBox>(screen, "comboBoxCard").SelectedIndex = 1;
			try { PickFile(Field<OpenFileDialog>(screen, "openFileDialog1"), file, () => Click(screen, "labelRegisterCardData_Click")); } finally { File.Delete(text); File.Delete(file); File.Delete(file + "_t"); }

			var list = Field<DataWindowControl>(screen, "dw_list");
			Assert.Equal(2, list.RowCount);
			int row = Find(list, "acquaintance", "동네마트");
			// The 일시불 row should be stored as a lump sum: notetype 3 with monthChk Y.
			Assert.Equal(3d, list.GetItemDouble(row, "notetype"));
			Assert.Equal("Y", list.GetItemString(row, "monthChk"));
			row = Find(list, "acquaintance", "가전마트");
			// The 3 개월 row should be stored as an instalment: notetype 4 with paytype 3.
			Assert.Equal(4d, list.GetItemDouble(row, "notetype"));
			Assert.Equal(3d, list.GetItemDouble(row, "paytype"));
		}

		// With 기존 카드 중복 자료 제거 on, the row of the next statement that was saved from the last one is dropped and
		// the new row kept: an NH workbook and a recent Lotte page, two rows each.
		[Fact]
		public void RowSavedFromTheLastStatementIsDroppedFromTheNext()
		{
			Sql("insert into bankTable (bankName, accountType, bankVisible, bankStatus) values ('결제통장', 0, 1, 'Y')");
			// One payment account and the 식비 category shared by both cards.
			long bank = Id("select max(bankID) from bankTable"), food = Category("식비", "지출");
			Sql("insert into cardTable (cardName, cardMemo, cardType, cardCompany, bankID, cardVisible, cardStatus, cardOrder) values ('농협', '농협체크', 1, 5, " + bank + ", 1, 'Y', 1)");
			Sql("insert into cardTable (cardName, cardMemo, cardType, cardCompany, bankID, cardVisible, cardStatus, cardOrder) values ('롯데', '롯데체크', 1, 8, " + bank + ", 1, 'Y', 2)");
			string day = DateTime.Today.ToString("yyyy-MM-dd"), text = Path.Combine(Path.GetTempPath(), "m001b_dup" + Guid.NewGuid().ToString("N")), file = text + ".xls";
			// nh builds one 22-column tab-separated line: column 1 is the date, 3 the number
			// given, 10 the amount, 14 the merchant and 18 일시불; every other column is -.
			Func<string, string, int, string> nh = (no, who, money) => string.Join("\t", Enumerable.Range(0, 22).Select(c => c == 1 ? day : c == 3 ? no : c == 10 ? money.ToString() : c == 14 ? who : c == 18 ? "일시불" : "-")) + "\n";
			// lotte builds one HTML row: date, card 1234, 일반, merchant, an empty cell, the amount,
			// then -, and N in the last cell.
			Func<string, int, string> lotte = (who, money) => "<tr><td>" + day + "</td><td>1234</td><td>일반</td><td>" + who + "</td><td></td><td>" + money + "</td><td></td><td>-</td><td></td><td>N</td></tr>";
			var screen = Open(new mideNix.uc_autoCard());
			screen.loadCardData();
			// The duplicate-removal box is ticked before any import is made.
			Field<CheckBox>(screen, "checkBoxDuplicate").Checked = true;
			var list = Field<DataWindowControl>(screen, "dw_list");
			Action<int, string> import = (card, statement) =>
			{
				// Card 1 gets 14 filler lines followed by the rows, turned into a workbook at
				// file. Any other card gets an HTML page whose first table holds 롯데 and whose
				// second holds a header and the rows.
				if (card == 1) { File.WriteAllText(text, string.Concat(Enumerable.Repeat("-\n", 14)) + statement); screen.SaveAsExcelFile(text); }
				else File.WriteAllText(file, "<table><tr><td>롯데</td></tr></table><table><tr><td>이용일</td></tr>" + statement + "</table>");
				Field<ComboBox>(screen, "comboBoxCard").SelectedIndex = card;
				// Both temporary files are deleted after each import, whatever its outcome.
				try { PickFile(Field<OpenFileDialog>(screen, "openFileDialog1"), file, () => Click(screen, "labelRegisterCardData_Click")); } finally { File.Delete(text); File.Delete(file); }
			};
			Action save = () =>
			{
				// The first import from each card must give two rows before they are assigned 식비
				// and saved.
				Assert.Equal(2, list.RowCount);
				Field<ComboBox>(screen, "comboBoxBatchType").SelectedIndex = 1;
				Field<TextBox>(screen, "textBoxBatchData").Text = "식비";
				Field<TextBox>(screen, "textBoxBatchDataID").Text = food.ToString();
				AsUser(() => Click(screen, "labelBatchApply_Click"));
				AsUser(() => Click(screen, "labelSave_Click"));
			};

			import(1, nh("A1", "동네마트", 12300) + nh("B2", "빵집", 4500));
			// A1 동네마트 12300 and B2 빵집 4500 are now saved as 식비 entries.
			save();
			import(1, nh("B2", "빵집", 4500) + nh("C3", "꽃집", 7000));
			// B2 빵집 came in the last statement and was saved, so only C3 꽃집 remains.
			Assert.Equal(1, list.RowCount);
			Assert.Equal("꽃집", list.GetItemString(1, "acquaintance"));

			import(2, lotte("동네마트", 12300) + lotte("빵집", 4500));
			// 동네마트 and 빵집 from the HTML statement are now saved.
			save();
			import(2, lotte("빵집", 4500) + lotte("꽃집", 7000));
			// The same result through the HTML route: the saved 빵집 4500 is dropped and 꽃집 stays.
			Assert.Equal(1, list.RowCount);
			Assert.Equal("꽃집", list.GetItemString(1, "acquaintance"));
		}

		// Statements named in capitals (no lower-case "xls" in the path) are read through their copies and kept: an 올앳
		// page and a City bill.
		[Fact]
		public void AllAtPageAndCityBillNamedInCapitalsAreReadAndKept()
		{
			Sql("insert into bankTable (bankName, accountType, bankVisible, bankStatus) values ('결제통장', 0, 1, 'Y')");
			long bank = Id("select max(bankID) from bankTable");
			Sql("insert into cardTable (cardName, cardMemo, cardType, cardCompany, bankID, cardVisible, cardStatus, cardOrder) values ('올앳', '올앳충전', 9, 0, " + bank + ", 1, 'Y', 1)");
			Sql("insert into cardTable (cardName, cardMemo, cardType, cardCompany, bankID, cardVisible, cardStatus, cardOrder) values ('씨티', '씨티카드', 1, 11, " + bank + ", 1, 'Y', 2)");
			// One all-capitals path is reused for both statements, so no lower-case xls appears in
			// it.
			string file = Path.Combine(Path.GetTempPath(), "M001B_CAPS" + Guid.NewGuid().ToString("N").ToUpper() + ".XLS");
			// Card 1: four filler tables, then a table with a 날짜 header and one 사용 row of 12,300.
			// Card 2: a 결제하실 금액 line, eleven filler tables, then a 일시불 row dated yyMMdd.
			string[] statements = {
				string.Concat(Enumerable.Repeat("<table><tr><td>-</td></tr></table>\n", 4)) + "<table>\n<tr><td>날짜</td><td>구분</td><td>가맹점</td><td>-</td><td>금액</td></tr>\n<tr><td>" + DateTime.Today.ToString("yyyy-MM-dd") + "</td><td>사용</td><td>동네마트</td><td></td><td>12,300</td></tr>\n</table>\n",
				"<p>결제하실 금액</p>\n" + string.Concat(Enumerable.Repeat("<table><tr><td>-</td></tr></table>", 11)) + "<table><tr><td>일반</td><td>" + DateTime.Today.ToString("yyMMdd") + "</td><td>일시불</td><td>동네마트</td><td></td><td></td><td>12,300</td></tr></table>\n" };
			var screen = Open(new mideNix.uc_autoCard());
			screen.loadCardData();
			var list = Field<DataWindowControl>(screen, "dw_list");
			for (int card = 1; card <= 2; card++)
			{
				File.WriteAllText(file, statements[card - 1]);
				Field<ComboBox>(screen, "comboBoxCard").SelectedIndex = card;
				try
				{
					PickFile(Field<OpenFileDialog>(screen, "openFileDialog1"), file, () => Click(screen, "labelRegisterCardData_Click"));
					// The statement the user picked must still exist after the import.
					Assert.True(File.Exists(file));
				}
				finally { File.Delete(file); }
				// Each import replaces the list with its single 12300 row.
				Assert.Equal(1, list.RowCount);
				Assert.Equal(12300d, list.GetItemDouble(1, "notemoney"));
			}
		}

		// A saved account deleted while the card list shows 충전카드 stays in bankTable, hidden, after the next save.
		[Fact]
		public void DeletedAccountStaysHiddenAfterTheNextSave()
		{
			var screen = Open(new mideNix.uc_allProperty());
			screen.readDw();
			var banks = Field<DataWindowControl>(screen, "dw_listBank");
			// The account is saved with an opening balance of 0.
			AddAccount(screen, "여행통장", 0);
			long bank = Id("select bankID from bankTable where bankName = '여행통장'");

			// Index 1 of comboBoxCardType is the 충전카드 view named above.
			Field<ComboBox>(screen, "comboBoxCardType").SelectedIndex = 1;
			banks.SetRow(Find(banks, "bankName", "여행통장"));
			AsUser(() => Click(screen, "labelBankDelete_Click"));
			AsUser(() => Click(screen, "labelBankSave_Click"));

			// After the save the account is still in bankTable with bankVisible 0.
			Assert.Equal(1L, Id("select count(*) from bankTable where bankVisible = 0 and bankID = " + bank));
		}

		// The only row of a list is checked as any other: its account is refused 만기/해지 while a card pays
		// from it, and its card may not take the name of a closed card.
		[Fact]
		public void OnlyAccountOrCardInItsListIsCheckedOnSave()
		{
			Sql("insert into bankTable (bankName, bankMoney, accountType, bankVisible, bankStatus, bankOrder, bankAccountNumber, bankMemo, bankdate) values ('결제통장', 0, 0, 1, 'Y', 1, ' ', ' ', '" + today + "')");
			long bank = Id("select max(bankID) from bankTable");
			// A card paying from 결제통장, which is what should make closing that account refused.
			Sql("insert into cardTable (cardName, cardMemo, cardNumber, cardCashFrom, cardCashTo, cardDateFrom, cardDateTo, cardPayDay, cardExpireDate, cardType, cardCompany, bankID) values ('씨티', '씨티체크', ' ', ' ', ' ', ' ', ' ', '-1', ' ', 1, 11, " + bank + ")");
			var screen = Open(new mideNix.uc_allProperty());
			screen.readDw();
			var banks = Field<DataWindowControl>(screen, "dw_listBank");
			// The account is the only row of its list.
			Assert.Equal(1, banks.RowCount);
			// bankStatus N asks for 만기/해지, and row_status U marks the row as changed.
			banks.SetItemString(1, "bankStatus", "N");
			banks.SetItemString(1, "row_status", "U");
			AsUser(() => Click(screen, "labelBankSave_Click"));

			// The refusal leaves bankStatus at Y in the database.
			Assert.Equal("Y", Sql("select bankStatus from bankTable where bankID = " + bank));

			// A closed card (cardStatus N) already named 생활체크.
			Sql("insert into cardTable (cardMemo, cardStatus) values ('생활체크', 'N')");
			var cards = Field<DataWindowControl>(screen, "dw_listCard");
			cards.SetItemString(1, "cardmemo", "생활체크");
			cards.SetItemString(1, "row_status", "U");
			AsUser(() => Click(screen, "labelCardSave_Click"));
			// Still a single 생활체크, so renaming row 1 to the closed card's name was refused.
			Assert.Equal(1L, Id("select count(*) from cardTable where cardMemo = '생활체크'"));
		}

		// A new account that the database refuses gets no opening-balance row, under its own or any other account.
		[Fact]
		public void RefusedNewAccountWritesNoOpeningBalance()
		{
			Sql("insert into bankTable (bankName, bankMoney, accountType, bankVisible, bankStatus, bankOrder, bankAccountNumber, bankMemo, bankdate) values ('급여통장', 0, 0, 1, 'Y', 1, ' ', ' ', '" + today + "')");
			long bank = Id("select max(bankID) from bankTable");
			// The trigger makes the database abort any insert of an account named 여행통장.
			Sql("create trigger refuseTravel before insert on bankTable when new.bankName = '여행통장' begin select raise(abort, 'constraint failed'); end");
			var screen = Open(new mideNix.uc_allProperty());
			screen.readDw();
			AddAccount(screen, "여행통장", 30000);

			// No bankDetail row may appear under the existing account either.
			Assert.Equal(0L, Id("select count(*) from bankDetail where bankID = " + bank));
		}

		// The opening-balance row that 예금/적금 writes when an account is made is refused on delete.
		[Fact]
		public void OpeningBalanceOfNewAccountCannotBeDeleted()
		{
			var screen = Open(new mideNix.uc_allProperty());
			screen.readDw();
			var banks = Field<DataWindowControl>(screen, "dw_listBank");
			AddAccount(screen, "급여통장", 250000);
			long bank = Id("select bankID from bankTable where bankName = '급여통장'");

			banks.SetRow(Find(banks, "bankName", "급여통장"));
			// labelBankDetail_Click opens FormAPBankDetail for the selected account. Single
			// expects exactly one such form to be open.
			Click(screen, "labelBankDetail_Click");
			var detail = Application.OpenForms.OfType<mideNix.FormAPBankDetail>().Single();
			// The form is closed in finally even when the delete throws.
			try { AsUser(() => Click(detail, "labelDelete_Click")); } finally { detail.Close(); }

			// The 250000 opening row is still there.
			Assert.Equal(250000L, Id("select sum(bankMoney) from bankDetail where bankID = " + bank));
		}

		// A top-up made from the recharge card list raises the card's balance there.
		[Fact]
		public void RechargeCardTopUpRaisesItsBalance()
		{
			// A recharge card (cardType 9) with 10000 in cardCompany. The final check expects that
			// 10000 to be the starting balance.
			Sql("insert into cardTable (cardName, cardMemo, cardType, cardCompany, cardVisible, cardStatus, cardOrder) values ('교통', '출근 교통카드', 9, 10000, 1, 'Y', 1)");
			var screen = Open(new mideNix.uc_allProperty());
			Field<ComboBox>(screen, "comboBoxCardType").SelectedIndex = 1;
			var cards = Field<DataWindowControl>(screen, "dw_listCard");
			cards.SetRow(Find(cards, "cardname", "출근 교통카드"));
			// A second timer fills in the recharge form as soon as it is visible. Stopping on the
			// first hit keeps it from charging twice.
			var timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				var form = Application.OpenForms.OfType<mideNix.FormRechargeManager>().FirstOrDefault(f => f.Visible);
				if (form == null) return;
				timer.Stop();
				// 50,000 is typed with a thousands separator, as a user would type it.
				Field<TextBox>(form, "textBoxMoney").Text = "50,000";
				Click(form, "labelCharge_Click");
				form.Close();
			};
			timer.Start();
			// The timer is disposed even when the click throws.
			try { AsUser(() => Click(screen, "labelRechargeManager_Click")); } finally { timer.Dispose(); }

			// The balance should be 10000 + 50000 = 60000.
			Assert.Equal(60000, cards.GetItemDouble(Find(cards, "cardname", "출근 교통카드"), "remainedmoney"));
		}
	}
}
