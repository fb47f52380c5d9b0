/*
 * Each fact seeds rows straight into the Access files with Sql, opens one screen inside a new
 * uc_main on the shared window, and acts by name through the statically imported Field, Click and
 * Call helpers or by pushing text into a grid cell. It then checks the result in two places: the
 * screen's DataWindow controls and the database. The constructor and Dispose copy both .mdb files
 * aside and back around every fact, so each fact starts from the same data. Saves and deletes open
 * modal boxes, and AsUser answers them with a WinForms timer that ticks while the handler's modal
 * loop pumps messages. Category, Bank and Note build their SQL by concatenation and take the
 * newest id through max().
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Sybase.DataWindow;
using Xunit;
using static Tests.Reflect;

namespace Tests
{
	// 001 screens, second half, each opened inside mideNix.uc_main as the main window does.
	// They read lanrerelData.mdb and lanrerelLoan.mdb from the program folder: each test puts both files back afterwards.
	public class MideNixScreens2Tests : IDisposable
	{
		/// <summary>
		/// Both files are backed up next to themselves with the suffix .m001c and restored from
		/// that copy.
		/// </summary>
		static readonly string[] dbs = { "lanrerelData.mdb", "lanrerelLoan.mdb" };
		/// <summary>
		/// One host form serves every Open call in a fact, sized so uc_main has room to lay out the
		/// screen.
		/// </summary>
		readonly Form window = new Form { Size = new System.Drawing.Size(1250, 620) };
		/// <summary>
		/// Note splits this yyyyMMdd string into the yyyyMM month and the two-digit day, matching
		/// the noteDate/noteDateDay columns.
		/// </summary>
		readonly string today = DateTime.Today.ToString("yyyyMMdd");

		/// <summary>
		/// Overwrite is true, so a backup left behind by an aborted run is replaced by the current
		/// file before the fact begins.
		/// </summary>
		public MideNixScreens2Tests() { foreach (string f in dbs) File.Copy(Db(f), Db(f) + ".m001c", true); }

		public void Dispose()
		{
			window.Dispose();
			// Each file is copied back from its backup and the backup is then deleted, so the next
			// fact's constructor backs up the restored file.
			foreach (string f in dbs) { File.Copy(Db(f) + ".m001c", Db(f), true); File.Delete(Db(f) + ".m001c"); }
		}

		/// <summary>
		/// Application.StartupPath is the folder of the running test host, where the program's
		/// database files sit.
		/// </summary>
		static string Db(string file) { return Path.Combine(Application.StartupPath, file); }

		// The screen as the main window shows it: a direct child of uc_main.
		T Open<T>(T screen) where T : Control
		{
			// A second Open in the same fact adds another uc_main to the same window; the earlier
			// one stays as a child.
			var main = new mideNix.uc_main("tester") { Dock = DockStyle.Fill };
			window.Controls.Add(main);
			window.Show();
			main.showScreen(screen);
			// DoEvents lets queued load and layout messages run before the fact reads the screen's
			// grids.
			Application.DoEvents();
			return screen;
		}

		// Runs `run` while a timer answers every message box with OK/Yes and hands a dialog of type `dialog` to `answer`.
		static void AsUser(Action run, string dialog = null, Action<Form> answer = null)
		{
			// A Windows Forms timer ticks on the UI thread, so its handler runs only while a
			// message loop pumps, which is the case while run() sits inside a modal box.
			var timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				// With dialog null no type name equals it, so answer is never called. ToArray
				// takes a snapshot first because answering closes forms and changes OpenForms.
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == dialog).ToArray()) answer(f);
				// Message boxes are matched by the type name MessageBoxForm, not by a public API.
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToArray())
				{
					// OK or Yes is clicked when present, otherwise the first button; a box with no
					// buttons would throw here.
					var buttons = f.Controls.OfType<Button>().ToList();
					(buttons.FirstOrDefault(b => b.Text == "OK" || b.Text == "Yes") ?? buttons[0]).PerformClick();
				}
			};
			timer.Start();
			// The timer is disposed even when run throws, so it cannot go on clicking boxes raised
			// by later steps of the fact.
			try { run(); } finally { timer.Dispose(); }
		}

		/// <summary>
		/// Runs one statement on a fresh connection and returns ExecuteScalar's value: the first
		/// column of the first row, or null for inserts and updates.
		/// </summary>
		static object Sql(string sql, string file = "lanrerelData.mdb")
		{
			Assembly asm = typeof(mideNix.uc_main).Assembly;
			// The OleDb connection and command types are looked up by name in the program's own
			// assembly, so the fact talks to the database through the same classes the screens
			// use; the connection string carries only the Data Source.
			var con = Activator.CreateInstance(asm.GetType("System.Data.OleDb.OleDbConnection"), "Data Source=" + Db(file));
			Call(con, "Open");
			// The connection is closed in finally even when the statement fails.
			try { return Call(Activator.CreateInstance(asm.GetType("System.Data.OleDb.OleDbCommand"), sql, con), "ExecuteScalar"); }
			finally { Call(con, "Close"); }
		}

		/// <summary>
		/// Convert.ToInt64 turns a null result into 0 but throws on DBNull, so a sum over no rows
		/// fails the fact instead of reading as zero.
		/// </summary>
		static long Id(string sql, string file = "lanrerelData.mdb") { return Convert.ToInt64(Sql(sql, file)); }


		// A user's edit of one cell, through the grid's own edit path (ItemChanged is raised).
		static void Edit(DataWindowControl dw, int row, string column, object text)
		{
			// The DataWindowControl's first DataGridView child is the grid whose column order
			// gives the index Push needs.
			var grid = dw.Controls.OfType<DataGridView>().First();
			// DataWindow rows are 1-based while Push takes a 0-based row, hence row - 1. The
			// column is matched case-insensitively, so "detailDate" finds "detaildate". Numbers
			// are pushed as their ToString text, as if typed.
			Call(dw, "Push", row - 1, grid.Columns.Cast<DataGridViewColumn>().First(c => string.Equals(c.Name, column, StringComparison.OrdinalIgnoreCase)).Index, text.ToString());
		}

		// A category under 수입 or 지출; returns its treeID.
		static long Category(string name, string type)
		{
			// The root is the node of that type with treeParent 0.
			long root = Id("select treeID from treeTable where treeName = '" + type + "' and treeParent = 0");
			// treePath lists the ancestors after "0_"; a direct child of the root gets "0_<root>",
			// and a grandchild appends its parent, as in "0_<root>_700" further down.
			Sql("insert into treeTable (treeName, treeType, treeParent, treePath, treeMemo, treeIcon) values ('" + name + "', '" + type + "', " + root + ", '0_" + root + "', ' ', 0)");
			// The parent's treeChild count goes up by one for the new child.
			Sql("update treeTable set treeChild = treeChild + 1 where treeID = " + root);
			// The largest treeID is taken as the id of the row just inserted.
			return Id("select max(treeID) from treeTable");
		}

		// A cash ledger entry.
		static void Note(long node, int money, string date)
		{
			// payDate/payDateDay repeat the entry's own month and day; payType 0 is the cash entry
			// the loan tests also use, and memo and acquaintance hold a single space.
			Sql("insert into noteDetail (nodeID, noteValue, noteDate, noteDateDay, payType, noteMemo, acquaintance, payDate, payDateDay) values (" + node + ", " + money + ", '" + date.Substring(0, 6) + "', '" + date.Substring(6) + "', 0, ' ', ' ', '" + date.Substring(0, 6) + "', '" + date.Substring(6) + "')");
		}

		[Fact]
		public void LoanSavedWithRepaymentShowsInStatus()
		{
			// The category must exist before the screen opens; the new loan row picks it up as
			// loantree, which the next assertion checks.
			long tree = Category("대출상환금", "지출");
			var screen = Open(new mideNix.uc_loan());
			var list = Field<DataWindowControl>(screen, "dw_loanList");
			var detail = Field<DataWindowControl>(screen, "dw_detail");
			Click(screen, "labelLoanAdd_Click");
			Assert.Equal(tree, (long)list.GetItemDouble(1, "loantree"));
			Edit(list, 1, "loanname", "전세 대출");
			Edit(list, 1, "loancompany", "국민은행");
			Edit(list, 1, "loanoriginal", 10000000);
			Edit(list, 1, "loanremain", 500000);
			Edit(list, 1, "loanstatus", 1);
			// Save raises a confirmation box, which AsUser answers.
			AsUser(() => Click(screen, "labelSave_Click"));
			// Loans live in lanrerelLoan.mdb, while their repayments are ledger rows in
			// lanrerelData.mdb that carry the loanID.
			long loan = Id("select loanID from loanList where loanName = '전세 대출' and loanOriginal = 10000000", "lanrerelLoan.mdb");
			Assert.Equal(1, list.RowCount);

			Click(screen, "labelLoanDetailAdd_Click");
			Edit(detail, 1, "detailDate", today);
			Edit(detail, 1, "payType", 0);
			Edit(detail, 1, "detailmoney", 300000);
			AsUser(() => Click(screen, "labelLoanDetailSave_Click"));
			// A cash repayment of 300,000 becomes a noteDetail row under the repayment category
			// and linked to the loan.
			Assert.Equal(300000L, Id("select sum(noteValue) from noteDetail where loanID = " + loan + " and nodeID = " + tree));
			// The status label shows the repaid total with a thousands separator.
			Assert.Equal("300,000", Field<Label>(screen, "labelTotalLoan").Text);
		}

		// A repayment saved as a bank withdrawal, then changed to cash: the account loses the withdrawal.
		[Fact]
		public void RepaymentChangedFromBankToCashLeavesTheAccount()
		{
			Category("대출상환금", "지출");
			// Account with accountType 0 and a zero opening balance, so any bankDetail row comes
			// from the repayment.
			long bank = Bank("급여 통장", 0, 0);
			var screen = Open(new mideNix.uc_loan());
			var list = Field<DataWindowControl>(screen, "dw_loanList");
			var detail = Field<DataWindowControl>(screen, "dw_detail");
			Click(screen, "labelLoanAdd_Click");
			Edit(list, 1, "loanname", "전세 대출");
			Edit(list, 1, "loancompany", "국민은행");
			Edit(list, 1, "loanoriginal", 10000000);
			Edit(list, 1, "loanremain", 500000);
			Edit(list, 1, "loanstatus", 1);
			AsUser(() => Click(screen, "labelSave_Click"));

			Click(screen, "labelLoanDetailAdd_Click");
			Edit(detail, 1, "detailDate", today);
			Edit(detail, 1, "payType", 2);
			// The account is chosen by its display name, as picked from the cell's list.
			Edit(detail, 1, "bankid", "급여 통장");
			Edit(detail, 1, "detailmoney", 300000);
			AsUser(() => Click(screen, "labelLoanDetailSave_Click"));
			// Paid through the account, the 300,000 appears as a bankDetail row on it.
			Assert.Equal(300000L, Id("select sum(bankMoney) from bankDetail where bankID = " + bank));

			// The same detail row, already saved, is switched to cash and saved a second time.
			Edit(detail, 1, "payType", 0);
			AsUser(() => Click(screen, "labelLoanDetailSave_Click"));
			Assert.Equal(0L, Id("select count(*) from noteDetail where payType <> 0 and noteValue = 300000"));
			// Switching to cash leaves no ledger row with a non-cash payType for 300,000 and no
			// bankDetail row on the account.
			Assert.Equal(0L, Id("select count(*) from bankDetail where bankID = " + bank));
		}

		// Selects the category named `name`, opening the tree down to it as the user does.
		static void Select(TreeView tree, string name)
		{
			TreeNode found = null;
			Action<TreeNodeCollection> walk = null;
			// Depth-first; each node is expanded before its children are walked, so children
			// filled on expand are there to search. The walk stops at the first node whose text
			// matches.
			walk = nodes => { foreach (TreeNode n in nodes) { if (found != null) return; if (n.Text == name) { found = n; return; } n.Expand(); walk(n.Nodes); } };
			walk(tree.Nodes);
			// When no node matches, found stays null and the selection is cleared.
			tree.SelectedNode = found;
		}

		// FormItemTree: picks the category named `name` and applies it.
		static Action<Form> PickTree(string name)
		{
			// The returned action is handed to AsUser as the answer for a FormItemTree dialog.
			return f => { Select(Field<TreeView>(f, "treeView1"), name); Click(f, "labelApply_Click"); };
		}

		[Fact]
		public void CategoryAddedUnderSpending()
		{
			var screen = Open(new mideNix.uc_nodeManager());
			Select(Field<TreeView>(screen, "treeView2"), "지출");
			// The name dialog is answered by typing the name into its text box and pressing OK.
			AsUser(() => Click(screen, "labelAdd_Click"), "FormTreeViewSetName", f => { Field<TextBox>(f, "textBoxName").Text = "외식"; Click(f, "buttonOK_Click"); });
			// Exactly one row with that name must sit directly under the 지출 root.
			Assert.Equal(1L, Id("select count(*) from treeTable where treeName = '외식' and treeType = '지출' and treeParent = (select treeID from treeTable where treeName = '지출' and treeParent = 0)"));
			// The new node must also appear in the screen's tree once the tree is walked again.
			Select(Field<TreeView>(screen, "treeView2"), "외식");
			Assert.NotNull(Field<TreeView>(screen, "treeView2").SelectedNode);
		}

		[Fact]
		public void EntriesMovedToAnotherCategory()
		{
			long from = Category("간식", "지출"), to = Category("식비", "지출");
			// Two entries, 5,000 and 7,000, both on today's date.
			Note(from, 5000, today);
			Note(from, 7000, today);
			var screen = Open(new mideNix.uc_moveNode());
			Select(Field<TreeView>(screen, "treeView1"), "간식");
			Select(Field<TreeView>(screen, "treeView2"), "식비");
			AsUser(() => Click(screen, "labelMoveData_Click"));
			Assert.Equal(0L, Id("select count(*) from noteDetail where nodeID = " + from));
			// Both entries now sit under the target category: 5,000 + 7,000 = 12,000, and none
			// remains under the source.
			Assert.Equal(12000L, Id("select sum(noteValue) from noteDetail where nodeID = " + to));
		}

		[Fact]
		public void InsuranceSavedWithPaymentAddsToItsTotal()
		{
			long tree = Category("보험료", "지출");
			var screen = Open(new mideNix.uc_insure());
			// Bank and card lists and the policy list are loaded explicitly before the grids are
			// used.
			screen.loadBankList();
			screen.loadCardList();
			screen.readInsureList();
			var list = Field<DataWindowControl>(screen, "dw_list");
			var detail = Field<DataWindowControl>(screen, "dw_detail");
			// On this screen the handler named labelLoanAdd_Click adds a policy row.
			Click(screen, "labelLoanAdd_Click");
			Edit(list, 1, "iname", "실손 보험");
			Edit(list, 1, "icompany", "한화생명");
			// Moving to the itreename column opens FormItemTree, where PickTree chooses 보험료; the
			// row's itreeid then holds that category's id.
			AsUser(() => list.SetColumn("itreename"), "FormItemTree", PickTree("보험료"));
			Assert.Equal(tree, (long)list.GetItemDouble(1, "itreeid"));
			AsUser(() => Click(screen, "labelLoanSave_Click"));
			long iid = Id("select iid from insureTable where iname = '실손 보험' and itreeid = " + tree);
			Assert.Equal(1, list.RowCount);

			Click(screen, "labelLoanDetailAdd_Click");
			Edit(detail, 1, "detaildate", today);
			Edit(detail, 1, "paytype", 0);
			Edit(detail, 1, "detailmoney", 45000);
			AsUser(() => Click(screen, "labelLoanDetailSave_Click"));
			// A cash payment of 45,000 is booked as a ledger row linked to the policy and its
			// category.
			Assert.Equal(45000L, Id("select sum(noteValue) from noteDetail where insureID = " + iid + " and nodeID = " + tree));
			// The policy's itotal is raised by the payment, from nothing to 45,000.
			Assert.Equal(45000L, Id("select itotal from insureTable where iid = " + iid));
			Assert.Equal(1, detail.RowCount);
		}

		// A payment switched to bank keeps its account and drops the card; switched to card, the reverse.
		[Fact]
		public void PaymentTypeChangeKeepsTheIdTheNewTypeUses()
		{
			// A policy inserted directly, so readInsureList shows it without going through the add
			// screen.
			Sql("insert into insureTable (iname, icompany, fixed, itreeid) values ('실손 보험', '한화생명', 'N', 7)");
			var screen = Open(new mideNix.uc_insure());
			screen.readInsureList();
			var detail = Field<DataWindowControl>(screen, "dw_detail");
			Click(screen, "labelLoanDetailAdd_Click");
			// SetItemDouble sets both ids without raising ItemChanged; only the Edit calls below
			// go through the change handler.
			detail.SetItemDouble(1, "bankid", 1);
			detail.SetItemDouble(1, "cardid", 1);
			Edit(detail, 1, "paytype", 2);
			// payType 2 keeps bankid and clears cardid.
			Assert.Equal(new[] { false, true }, new[] { detail.IsItemNull(1, "bankid"), detail.IsItemNull(1, "cardid") });
			// cardid is set again before the switch so the next check has something to keep.
			detail.SetItemDouble(1, "cardid", 1);
			Edit(detail, 1, "paytype", 3);
			// payType 3 keeps cardid and clears bankid.
			Assert.Equal(new[] { true, false }, new[] { detail.IsItemNull(1, "bankid"), detail.IsItemNull(1, "cardid") });
		}

		// Two credit-card payments used in March share the card's April pay-day entry; one is deleted.
		[Fact]
		public void CardPaymentDeletedComesOffThePolicyAndThePayDayEntry()
		{
			long bank = Bank("결제 통장", 0, 0);
			// Card of cardType 2 paying from that account.
			Sql("insert into cardTable (cardMemo, cardName, cardType, bankID) values ('생활카드', '생활카드', 2, " + bank + ")");
			long card = Id("select max(cardid) from cardTable");
			// The policy's itotal starts at 75,000, the sum of the two payments inserted below.
			Sql("insert into insureTable (iname, icompany, fixed, itreeid, itotal) values ('실손 보험', '한화생명', 'N', 7, 75000)");
			long iid = Id("select max(iid) from insureTable");
			// Two card payments of 30,000 (day 02) and 45,000 (day 03) in the same month, both
			// with the same later payDate, the card's pay day.
			foreach (string day in new[] { "02", "03" })
				Sql("insert into noteDetail (nodeID, noteValue, noteDate, noteDateDay, payType, cardID, insureID, payDate, payDateDay, noteMemo) values (7, " + (day == "02" ? 30000 : 45000) + ", '202403', '" + day + "', 3, " + card + ", " + iid + ", '202404', '15', ' ')");
			// The pay-day withdrawal on the account holds both payments together: 30,000 + 45,000
			// = 75,000.
			Sql("insert into bankDetail (bankID, bankDate, bankDateDay, bankMoney, bankType, cardid, bankMemo) values (" + bank + ", '202404', '15', 75000, 2, " + card + ", ' ')");
			var screen = Open(new mideNix.uc_insure());
			screen.readInsureList();
			var detail = Field<DataWindowControl>(screen, "dw_detail");
			detail.SetRow(1);
			// Row 1 of the detail grid is the 45,000 payment, the one deleted next.
			Assert.Equal(45000, detail.GetItemDouble(1, "detailmoney"));
			AsUser(() => Click(screen, "labelLoanDetailDelete_Click"));
			// Deleting it takes 45,000 off the policy: 75,000 - 45,000 = 30,000.
			Assert.Equal(30000L, Id("select itotal from insureTable where iid = " + iid));
			// The shared pay-day entry drops by the same amount to 30,000 and is not removed.
			Assert.Equal(30000L, Id("select bankMoney from bankDetail where cardid = " + card));
		}

		/// <summary>
		/// Returns the 1-based row of the first exact match, or 0 when no row matches.
		/// </summary>
		static int Find(DataWindowControl dw, string column, string value)
		{
			for (int i = 1; i <= dw.RowCount; i++) if (dw.GetItemString(i, column) == value) return i;
			return 0;
		}

		[Fact]
		public void StatisticsRankCategoriesByAmountAndCount()
		{
			long food = Category("식비", "지출"), bus = Category("교통", "지출");
			Note(food, 5000, today);
			Note(food, 4000, today);
			// 식비 gets two entries totalling 9,000, and 교통 one entry of 20,000, so the two rankings
			// order them differently.
			Note(bus, 20000, today);
			var screen = Open(new mideNix.uc_stastics());
			var amounts = Field<DataWindowControl>(screen, "dw_valueList");
			var counts = Field<DataWindowControl>(screen, "dw_treeList");
			Assert.Equal(20000, amounts.GetItemDouble(Find(amounts, "datatitle", "교통"), "datavalue"));
			Assert.Equal(9000, amounts.GetItemDouble(Find(amounts, "datatitle", "식비"), "datavalue"));
			// The count grid ranks by number of entries: two for 식비.
			Assert.Equal(2, counts.GetItemDouble(Find(counts, "datatitle", "식비"), "datavalue"));
		}

		// Statistics of one category and its whole subtree: a sibling whose id starts with that category's id stays out.
		[Fact]
		public void StatisticsOfACategoryLeaveOutASiblingWithALongerId()
		{
			long root = Id("select treeID from treeTable where treeName = '지출' and treeParent = 0");
			// Ids are set by hand: 700 and 7001 are siblings under the root, and the text "7001"
			// begins with "700".
			Sql("insert into treeTable (treeID, treeName, treeType, treeParent, treePath, treeMemo, treeIcon, treeChild) values (700, '생활', '지출', " + root + ", '0_" + root + "', ' ', 0, 1)");
			Sql("insert into treeTable (treeID, treeName, treeType, treeParent, treePath, treeMemo, treeIcon, treeChild) values (701, '생필품', '지출', 700, '0_" + root + "_700', ' ', 0, 1)");
			// 702 sits two levels below 700, so its treePath carries both 700 and 701.
			Sql("insert into treeTable (treeID, treeName, treeType, treeParent, treePath, treeMemo, treeIcon) values (702, '세제', '지출', 701, '0_" + root + "_700_701', ' ', 0)");
			Sql("insert into treeTable (treeID, treeName, treeType, treeParent, treePath, treeMemo, treeIcon, treeChild) values (7001, '여가', '지출', " + root + ", '0_" + root + "', ' ', 0, 1)");
			Sql("insert into treeTable (treeID, treeName, treeType, treeParent, treePath, treeMemo, treeIcon) values (7002, '영화', '지출', 7001, '0_" + root + "_7001', ' ', 0)");
			// The root gains two children, 700 and 7001.
			Sql("update treeTable set treeChild = treeChild + 2 where treeID = " + root);
			Note(701, 5000, today);
			Note(702, 3000, today);
			// The 12,000 under 7002 belongs to 7001's subtree and must not appear in 700's
			// statistics.
			Note(7002, 12000, today);
			var screen = Open(new mideNix.uc_stastics());
			var tree = Field<mideNix.uc_itemTree>(screen, "uc_itemTree1");
			// The picker is made visible before a category is chosen in it.
			tree.Visible = true;
			Select(Field<TreeView>(tree, "treeView1"), "생활");
			Click(tree, "labelApply_Click");
			// The settings button reruns the statistics for the category just applied.
			Click(screen, "pictureBoxSet_Click");
			var amounts = Field<DataWindowControl>(screen, "dw_valueList");
			Assert.Equal(5000, amounts.GetItemDouble(Find(amounts, "datatitle", "생필품"), "datavalue"));
			Assert.Equal(3000, amounts.GetItemDouble(Find(amounts, "datatitle", "세제"), "datavalue"));
			// Find returning 0 means no row for 영화: the sibling's subtree stayed out.
			Assert.Equal(0, Find(amounts, "datatitle", "영화"));
		}

		// A right-click on a category opens the add / rename / delete / favourite menu, in both category pickers.
		[Fact]
		public void CategoryPickerTreesOpenTheirMenuOnRightClick()
		{
			// Each picker is created on its own and disposed by using; only the wiring of its tree
			// to its context menu is checked.
			foreach (Control picker in new Control[] { new mideNix.uc_itemTree(), new valteRen.uc_itemTree() })
				using (picker)
					Assert.Same(Field<ContextMenu>(picker, "contextMenu1"), Field<TreeView>(picker, "treeView1").ContextMenu);
			// A category whose favourite flag is null opens the menu with the favourite item unticked.
			Category("간식", "지출");
			// treeFavorite is set to null after Category inserts the row.
			Sql("update treeTable set treeFavorite = null where treeName = '간식'");
			var tree = Field<mideNix.uc_itemTree>(Open(new mideNix.uc_stastics()), "uc_itemTree1");
			tree.Visible = true;
			var view = Field<TreeView>(tree, "treeView1");
			Select(view, "간식");
			var at = view.SelectedNode.Bounds;
			// The handler is called directly with a right-button point one pixel inside the
			// selected node's bounds, so the hit lands on that node.
			AsUser(() => Call(tree, "treeView1_MouseDown", view, new MouseEventArgs(MouseButtons.Right, 1, at.X + 1, at.Y + 1, 0)));
			Assert.False(Field<MenuItem>(tree, "menuItemFavorite").Checked);
		}

		// The settlement of this month, then its post to the public ledger board: refused while the board can't be
		// reached (the sheet stays), done through the web stand-in.
		[Fact]
		public void SettlementTotalsAndBoardPost()
		{
			long food = Category("식비", "지출"), pay = Category("월급", "수입");
			Note(food, 5000, today);
			Note(food, 4000, today);
			Note(pay, 2000000, today);
			var screen = Open(new mideNix.uc_openNote());
			screen.queryDW(false);
			var list = Field<DataWindowControl>(screen, "dw_list");
			// The settlement list sums each category for the month: 5,000 + 4,000 = 9,000 for 식비.
			Assert.Equal(9000, list.GetItemDouble(Find(list, "treename", "식비"), "money"));
			Assert.Equal(2000000, list.GetItemDouble(Find(list, "treename", "월급"), "money"));

			var memo = Field<TextBox>(screen, "textBoxMemo");
			Field<TextBox>(screen, "textBoxTitle").Text = "이번 달 결산";
			// before keeps the memo text so the refused post can be shown to leave it unchanged.
			string dir = Path.Combine(Path.GetTempPath(), "m001cBoard"), before = memo.Text;
			var proxy = WebRequest.DefaultWebProxy;
			var l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			// Port 0 gets a free port from the OS; the listener is stopped at once and only the
			// number is kept for the proxy and the server.
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			Directory.CreateDirectory(dir);
			// The server is given this folder with an empty users.txt in it.
			File.WriteAllText(Path.Combine(dir, "users.txt"), "");
			// Web requests now go to that local port, where nothing listens yet, so the first post
			// cannot reach the board.
			WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
			try
			{
				AsUser(() => Click(screen, "labelRegister_Click"));
				// The refused post leaves the memo as it was and the settlement rows in place.
				Assert.Equal(before, memo.Text);
				Assert.True(list.RowCount > 0);
				// The program's HomeServer.exe is started under mono with the port and folder as
				// arguments; its output is redirected so the fact can wait on it.
				using (var server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Application.StartupPath, "HomeServer.exe") + "\" " + port + " \"" + dir + "\"") { UseShellExecute = false, RedirectStandardOutput = true }))
				{
					// The first line of output is awaited before the second post, so the server is
					// running when the request arrives.
					server.StandardOutput.ReadLine();
					AsUser(() => Click(screen, "labelRegister_Click"));
					server.Kill();
				}
				// The server records the post in posts.txt, where the subject carries the [결산]
				// prefix before the typed title.
				Assert.Contains("subject=[결산] 이번 달 결산", File.ReadAllText(Path.Combine(dir, "posts.txt")));
				Assert.Contains("공개 가계부 게시판에 등록하였습니다", memo.Text);
			}
			finally
			{
				// The previous proxy is restored and the folder deleted even when an assertion
				// fails.
				WebRequest.DefaultWebProxy = proxy;
				Directory.Delete(dir, true);
			}
		}

		// A month whose every budgeted category also has spending keeps its budgets: the rows are not marked nobudget.
		[Fact]
		public void SettlementKeepsTheBudgetOfACategoryWithSpending()
		{
			long food = Category("식비", "지출");
			Note(food, 5000, today);
			var screen = Open(new mideNix.uc_openNote());
			// The budget column is bmonth plus the month combo's SelectedIndex, and byear is the
			// year combo's SelectedIndex plus 2005, so index 0 stands for 2005; the budget of
			// 10,000 is written for the month the screen shows.
			Sql("insert into budgetList (treeID, byear, bmonth" + Field<ComboBox>(screen, "comboBoxMonth").SelectedIndex + ") values (" + food + ", " + (Field<ComboBox>(screen, "comboBoxYear").SelectedIndex + 2005) + ", 10000)");
			screen.queryDW(false);
			var list = Field<DataWindowControl>(screen, "dw_list");
			int row = Find(list, "treename", "식비");
			Assert.Equal(10000, list.GetItemDouble(row, "budget"));
			// A category with both a budget and spending keeps its budget of 10,000 and is not
			// flagged Y in nobudget.
			Assert.NotEqual("Y", list.GetItemString(row, "nobudget"));
		}

		// With the settlement starting on the 15th, January's period (1/15 ~ 2/14) is labelled January in the chart.
		[Fact]
		public void MonthlyExpensesByPayTypeFollowTheSettlementDay()
		{
			string year = DateTime.Today.Year.ToString();
			// The setting is changed before the screen opens, so the screen reads the 15th as the
			// settlement start.
			Sql("update lanrerelSetupTable set settleStartDay = '15'");
			// An entry on January 20 falls in the January 15 to February 14 period.
			Note(Category("식비", "지출"), 7000, year + "0120");
			var screen = Open(new mideNix.uc_monthPropertyStas());
			var graph = Field<DataWindowControl>(screen, "dw_graph");
			Assert.Equal(year + "/01", graph.GetItemString(1, "title1"));
			Assert.Equal(7000, graph.GetItemDouble(1, "data1"));
			// The chart runs from the year's /01 on row 1 to /12 on its last row.
			Assert.Equal(year + "/12", graph.GetItemString(graph.RowCount, "title1"));
		}

		// With the settlement starting on the 31st, February's period runs to March 30.
		[Fact]
		public void MonthEndSettlementCountsTheLastDaysOfMarchInFebruary()
		{
			string year = DateTime.Today.Year.ToString();
			// A start day of 31 makes February's period run from January 31 to March 30.
			Sql("update lanrerelSetupTable set settleStartDay = '31'");
			Note(Category("식비", "지출"), 7000, year + "0330");
			var list = Field<DataWindowControl>(Open(new mideNix.uc_monthPropertyStas()), "dw_list");
			// The list's row labelled "2 월" holds the March 30 entry in its cash column.
			Assert.Equal(7000, list.GetItemDouble(Find(list, "notedateday", "2 월"), "cash"));
		}

		[Fact]
		public void AnalysisOfTheSettlementMonthIsShown()
		{
			Note(Category("식비", "지출"), 7000, today);
			Note(Category("월급", "수입"), 2000000, today);
			var screen = Open(new mideNix.uc_noteAnalysys());
			var report = Field<DataWindowControl>(screen, "dw_report");
			// The report must be visible and hold rows once both an income and a spending entry
			// exist for the month.
			Assert.True(report.Visible && report.RowCount > 0);
		}

		[Fact]
		public void YearAndNetIncomeChartsTotalTheMonths()
		{
			int month = DateTime.Today.Month;
			Note(Category("식비", "지출"), 7000, today);
			Note(Category("월급", "수입"), 2000000, today);
			var compare = Open(new mideNix.uc_incomeOutputCompare());
			// The comparison list has one row per month, so the current month's number is used
			// directly as the row.
			compare.setDate(1);
			compare.readData();
			var list = Field<DataWindowControl>(compare, "dw_list");
			Assert.Equal(7000, list.GetItemDouble(month, "oMoney"));
			Assert.Equal(2000000, list.GetItemDouble(month, "iMoney"));

			var net = Open(new mideNix.uc_pureIncomeMonthly());
			// The net income chart starts from the settlement start that uc_main supplies.
			net.setMonth(((mideNix.uc_main)net.Parent).getSettleDayFrom());
			net.readData();
			// Net income for the month is 2,000,000 - 7,000 = 1,993,000, in the save column
			// numbered by the month.
			Assert.Equal(1993000, Field<DataWindowControl>(net, "dw_graph").GetItemDouble(1, "save" + month));
		}

		// With the settlement starting on the 31st, January's period runs to the end of February.
		[Fact]
		public void NetIncomeOfAMonthEndSettlementCountsFebruary()
		{
			string year = DateTime.Today.Year.ToString();
			Note(Category("식비", "지출"), 7000, year + "0210");
			var net = Open(new mideNix.uc_pureIncomeMonthly());
			// Starting on January 31 puts a February 10 entry into January's period, shown in the
			// first month's bank1 column.
			net.setMonth(year + "0131");
			net.readData();
			Assert.Equal(7000, Field<DataWindowControl>(net, "dw_graph").GetItemDouble(1, "bank1"));
		}

		// A bank account; accountType 0 savings book, 3 fund.
		static long Bank(string name, int type, int money)
		{
			// bankMoney is the opening balance and bankdate is a single space.
			Sql("insert into bankTable (bankName, accountType, bankMemo, bankMoney, bankAccountNumber, bankdate) values ('" + name + "', " + type + ", ' ', " + money + ", ' ', ' ')");
			return Id("select max(bankID) from bankTable");
		}

		[Fact]
		public void FundPurchaseSaved()
		{
			long fund = Bank("성장 펀드", 3, 1000000);
			var screen = Open(new mideNix.uc_fund());
			screen.readFundList();
			var detail = Field<DataWindowControl>(screen, "dw_detail");
			Click(screen, "labelIncomeAdd_Click");
			Edit(detail, 1, "detaildate", today);
			Edit(detail, 1, "fundmoney", 500000);
			Edit(detail, 1, "fundamount", 40);
			// The yield is pushed as the text of 3.5.
			Edit(detail, 1, "fundincome", 3.5);
			AsUser(() => Click(screen, "labelIncomeSave_Click"));
			// A purchase is stored with fundType 0 and today's date, as one row.
			Assert.Equal(1L, Id("select count(*) from fundIncomeTable where fundID = " + fund + " and fundmoney = 500000 and fundamount = 40 and fundType = 0 and detaildate = '" + today + "'"));
		}

		// An entry added before its date is chosen, then another chart: the chart is drawn.
		[Fact]
		public void FundChartWithAnUndatedEntry()
		{
			Bank("성장 펀드", 3, 1000000);
			var screen = Open(new mideNix.uc_fund());
			screen.readFundList();
			var detail = Field<DataWindowControl>(screen, "dw_detail");
			Click(screen, "labelIncomeAdd_Click");
			// Only the amount is set, so the new row has no date.
			Edit(detail, 1, "fundamount", 40);
			// Checking the amount radio button redraws the chart, which must still include the
			// undated row's amount of 40.
			Field<RadioButton>(screen, "radioButtonGraphAmount").Checked = true;
			Assert.Equal(40, Field<DataWindowControl>(screen, "dw_graph").GetItemDouble(1, "data1"));
		}

		[Fact]
		public void SavingsGoalSavedAndShownOnTheMainBoard()
		{
			long bank = Bank("여행 통장", 0, 0);
			var screen = Open(new mideNix.uc_hopePurpose());
			screen.loadBankList();
			var list = Field<DataWindowControl>(screen, "dw_list");
			Click(screen, "labelAdd_Click");
			Edit(list, 1, "hpname", "제주 여행");
			Edit(list, 1, "hpto", DateTime.Today.AddMonths(6).ToString("yyyyMMdd"));
			Edit(list, 1, "hpmoney", 1500000);
			// The account is chosen by its display name; the saved hpBank must be that account's
			// id.
			Edit(list, 1, "hpbank", "여행 통장");
			AsUser(() => Click(screen, "labelSave_Click"));
			Assert.Equal(1L, Id("select count(*) from hopePurposeTable where hpName = '제주 여행' and hpMoney = 1500000 and hpBank = " + bank));
			// The goal's name must appear on uc_main's board label, the screen's parent.
			Assert.Contains("제주 여행", Field<Label>(screen.Parent, "labelHopePurpose").Text);
			Assert.Equal(1, list.RowCount); // listed again under 진행중 (hpStatus 'P' for a new goal)
		}

		[Fact]
		public void AssetsAndDebtsAsOfToday()
		{
			long bank = Bank("급여 통장", 0, 0);
			// A bankDetail row of 300,000 with bankType 1 dated today; the account's opening
			// balance is 0.
			Sql("insert into bankDetail (bankID, bankDate, bankDateDay, bankMoney, bankType, bankMemo) values (" + bank + ", '" + today.Substring(0, 6) + "', '" + today.Substring(6) + "', 300000, 1, ' ')");
			Sql("insert into loanList (loanName, loanCompany, loanOriginal, loanTotal, loanpaytotal, loanstatus, fixed) values ('전세 대출', '국민은행', 5000000, 0, 200000, 1, 'N')", "lanrerelLoan.mdb");
			var all = Open(new mideNix.uc_propertyAll());
			all.readData();
			var banks = Field<DataWindowControl>(all, "dw_listBank");
			// The asset list shows the account at 300,000.
			Assert.Equal(300000, banks.GetItemDouble(Find(banks, "dataname", "급여 통장"), "datavalue"));
			var loans = Field<DataWindowControl>(all, "dw_listLoan");
			// The debt chart shows 5,200,000 for the loan: loanOriginal 5,000,000 plus
			// loanpaytotal 200,000, with loanTotal 0.
			Assert.Equal(5200000, loans.GetItemDouble(Find(loans, "title1", "전세 대출"), "data1"));

			var total = Open(new mideNix.uc_totalProperty());
			// The total-asset graph carries the balance in the bank column numbered by the current
			// month.
			Assert.Equal(300000, Field<DataWindowControl>(total, "dw_graph").GetItemDouble(1, "bank" + DateTime.Today.Month));
		}

		// The user clicked a cell of an entry, then leaves the screen for another: no focus event, no calendar.
		[Fact]
		public void LeavingTheFundScreenOpensNoCalendar()
		{
			long fund = Bank("성장 펀드", 3, 1000000);
			Sql("insert into fundIncomeTable (fundID, detaildate, fundmoney, fundamount, fundincome, fundType) values (" + fund + ", '" + today + "', 500000, 40, 0, 0)");
			var screen = Open(new mideNix.uc_fund());
			screen.readFundList();
			var grid = Field<DataWindowControl>(screen, "dw_detail").Controls.OfType<DataGridView>().First();
			// Column 2 of the saved row becomes the current cell, as a user's click on it would
			// make it.
			grid.CurrentCell = grid[2, 0];
			bool calendar = false;
			// Switching uc_main to another screen while that cell is current must not open
			// FormCalendar; if one opens, the flag is set and the calendar is closed.
			AsUser(() => ((mideNix.uc_main)screen.Parent).showScreen(new mideNix.uc_loan()), "FormCalendar", f => { calendar = true; f.Close(); });
			Assert.False(calendar);
		}
	}
}
