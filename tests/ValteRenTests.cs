/*
 * Drives the application's windows as a user would, against the program's own lanrerelData.mdb,
 * and checks both what the screens show and what reaches the database. Each test instance copies
 * the database aside in its constructor and copies it back in Dispose, so tests insert and update
 * rows freely. AsUser runs an action while a 50 ms timer answers message boxes and hands other
 * modal dialogs to a callback. Sql and Id set up and check rows, and Food, Open and TreeEntry
 * build the usual start: a spending category and the shown entry panel. Private fields and
 * handlers are reached by name through Field, Call and Click.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using Sybase.DataWindow;
using Xunit;
using static Tests.Reflect;

namespace Tests
{
	// 004 reads lanrerelData.mdb from the program folder: these tests run alone and put the file back afterwards.
	[CollectionDefinition("ValteRen", DisableParallelization = true)]
	public class ValteRenCollection { }

	// 004 valteRen: the easy-note panel valteRen.uc_easyNote as the main window hosts it, and the mini managers.
	[Collection("ValteRen")]
	public class ValteRenTests : IDisposable
	{
		/// <summary>
		/// Static and shared by every test, resolved beside the running executable.
		/// </summary>
		static readonly string db = Path.Combine(Application.StartupPath, "lanrerelData.mdb");
		/// <summary>
		/// GetTempFileName creates an empty file and returns its path; xUnit builds a new instance
		/// for each test, so each test gets its own backup.
		/// </summary>
		readonly string saved = Path.GetTempFileName();
		readonly Form window = new Form { Size = new System.Drawing.Size(1250, 620) };
		/// <summary>
		/// Eight digits, year, month and day; tests split it with Substring(0, 6) and Substring(6)
		/// into noteDate and noteDateDay, and compare the two columns joined back against it.
		/// </summary>
		readonly string today = DateTime.Today.ToString("yyyyMMdd");

		/// <summary>
		/// Overwrite is needed because the temp file already exists, empty.
		/// </summary>
		public ValteRenTests() { File.Copy(db, saved, true); }

		public void Dispose()
		{
			window.Dispose();
			// Runs after every test, failed or not, so each test starts from the same database.
			File.Copy(saved, db, true);
			File.Delete(saved);
		}

		// Answers every message box with Yes/OK while `run` runs; other dialogs go to `dialog`, or are closed.
		static void AsUser(Action run, Action<Form> dialog = null)
		{
			// A Windows Forms timer, whose ticks come through the message loop on the test's own
			// thread, so they fire only while run is pumping messages: inside a modal dialog's
			// loop or an Application.DoEvents call.
			var timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				// The forms are copied with ToArray because closing one changes
				// Application.OpenForms mid-loop. The handler runs again on every tick while a
				// dialog stays open, which is why the callbacks below guard themselves with a flag
				// or a list.
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && f.GetType().Name != "MessageBoxForm").ToArray()) if (dialog != null) dialog(f); else f.Close();
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToArray())
				{
					// Message boxes are matched by type name; the first OK or Yes button is
					// pressed, otherwise the first button, so a box without either still gets
					// answered.
					var buttons = f.Controls.OfType<Button>().ToList();
					(buttons.FirstOrDefault(b => b.Text == "OK" || b.Text == "Yes") ?? buttons[0]).PerformClick();
				}
			};
			timer.Start();
			// The finally stops the timer even when run throws, so no later step is answered by a
			// leftover timer.
			try { run(); } finally { timer.Dispose(); }
		}

		/// <summary>
		/// Runs one statement on a fresh connection and returns ExecuteScalar's result, the first
		/// column of the first row or null when no row comes back; for insert and update the value
		/// is unused.
		/// </summary>
		static object Sql(string sql)
		{
			// The OleDb types are resolved through the application's assembly and used only by
			// reflection.
			Assembly asm = typeof(valteRen.uc_easyNote).Assembly;
			var con = Activator.CreateInstance(asm.GetType("System.Data.OleDb.OleDbConnection"), "Data Source=" + db);
			Call(con, "Open");
			// Closing in finally keeps a failing statement from leaving the connection open.
			try { return Call(Activator.CreateInstance(asm.GetType("System.Data.OleDb.OleDbCommand"), sql, con), "ExecuteScalar"); }
			finally { Call(con, "Close"); }
		}

		/// <summary>
		/// Convert.ToInt64 turns a null result into 0, so a missing row and a stored 0 read the
		/// same.
		/// </summary>
		static long Id(string sql) { return Convert.ToInt64(Sql(sql)); }

		// The easy-note panel as the main window hosts it (iform_easyNote).
		valteRen.uc_easyNote Open()
		{
			var note = new valteRen.uc_easyNote("tester", "P") { Dock = DockStyle.Fill };
			note.setUserClass("P");
			window.Controls.Add(note);
			window.Show();
			// DoEvents lets the newly shown window's pending load and layout messages run before
			// the test touches the panel.
			Application.DoEvents();
			return note;
		}

		// A spending category 식비 under 지출; returns its treeID.
		static long Food()
		{
			// The top-level 지출 row has treeParent 0; it is flagged as having children before the
			// child row goes in.
			long root = Id("select treeID from treeTable where treeName = '지출' and treeParent = 0");
			Sql("update treeTable set treeChild = 1 where treeID = " + root);
			// treePath is "0_" followed by the parent's id, e.g. a root with id 7 gives "0_7".
			Sql("insert into treeTable (treeName, treeMemo, treeIcon, treeType, treeParent, treePath) values ('식비', ' ', 0, '지출', " + root + ", '0_" + root + "')");
			// The highest treeID is taken as the new row's id, which holds while nothing else
			// inserts between the two statements.
			return Id("select max(treeID) from treeTable");
		}

		// The tree entry panel (menu 2) with 지출 > 식비 chosen in its tree.
		valteRen.uc_treeInput TreeEntry(valteRen.uc_easyNote note)
		{
			note.setMenuView(2);
			var tree = Field<valteRen.uc_treeInput>(note, "uc_treeInput1");
			var view = Field<TreeView>(tree, "treeView1");
			// Nodes[0] is the single top node; 지출 is one of its children and 식비 sits one level
			// further down.
			TreeNode node = view.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "지출");
			node.Expand();
			// Setting SelectedNode raises the tree's selection events; DoEvents then runs any
			// messages they queued before dw_list is read.
			view.SelectedNode = node.Nodes.Cast<TreeNode>().First(n => n.Text == "식비");
			Application.DoEvents();
			return tree;
		}

		/// <summary>
		/// Row indexes into dw_list start at 1, and the added row is read as row 1.
		/// </summary>
		[Fact]
		public void TreeEntryIsSavedAndShownInFirstStatus()
		{
			long food = Food();
			var note = Open();
			var tree = TreeEntry(note);
			var list = Field<DataWindowControl>(tree, "dw_list");
			Click(tree, "pictureBoxAdd_Click");
			list.SetItemString(1, "noteMemo", "점심");
			list.SetItemDouble(1, "noteValue", 8000);
			// Save runs under AsUser because it can show message boxes, which would otherwise
			// block the test.
			AsUser(() => Click(tree, "pictureBoxSave_Click"));

			Assert.Equal(8000L, Id("select noteValue from noteDetail where nodeID = " + food + " and noteMemo = '점심' and noteDate + noteDateDay = '" + today + "'"));
			note.setMenuView(3);
			var status = Field<valteRen.uc_firstStatus>(note, "uc_firstStatus1");
			// The status label writes 8000 with a thousands separator, so "8,000" is looked for.
			Assert.Contains("8,000", Field<Label>(status, "labelOutput").Text);
		}

		[Fact]
		public void PhotoCellOfTreeEntryKeepsTheSavedPhotosNumberAndDeleteRemovesItsFile()
		{
			long food = Food();
			// The photo must exist in the photo folder beside the executable before the dialog
			// saves it by name; a 4 by 4 bitmap is enough.
			string file = Path.Combine(Application.StartupPath, "photo", "lunch1.jpg");
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			using (var image = new System.Drawing.Bitmap(4, 4)) image.Save(file);
			var tree = TreeEntry(Open());
			var list = Field<DataWindowControl>(tree, "dw_list");
			Click(tree, "pictureBoxAdd_Click");
			list.SetItemString(1, "noteMemo", "점심");
			list.SetItemDouble(1, "noteValue", 8000);
			AsUser(() => Click(tree, "pictureBoxSave_Click"));
			// Making notephotono the current column makes the double-click below act on the photo
			// cell.
			list.SetColumn("notephotono");
			bool saved = false;
			AsUser(() => Call(tree, "dw_list_DoubleClick", null, EventArgs.Empty), f =>
			{
				// Only the first tick sets the dialog's private file name and queues the save.
				if (saved) return;
				saved = true;
				f.GetType().GetField("is_fileName", Any).SetValue(f, "lunch1.jpg");
				// BeginInvoke defers save and close until the dialog's own loop handles the
				// message, outside the timer tick.
				f.BeginInvoke((Action)(() => { Click(f, "labelSave_Click"); f.Close(); }));
			});

			// max picks the newest photo row for the file name; 0 would mean no row was saved.
			long photo = Id("select max(notePhotoNo) from notePhotoTable where photoFileName = 'lunch1.jpg'");
			Assert.NotEqual(0L, photo);
			Assert.Equal(photo, Id("select notePhotoNo from noteDetail where nodeID = " + food));
			// The grid holds the number as a double, hence the cast.
			Assert.Equal(photo, (long)list.GetItemDouble(1, "notephotono"));

			bool deleted = false;
			AsUser(() => Call(tree, "dw_list_DoubleClick", null, EventArgs.Empty), f =>
			{
				if (deleted) return;
				deleted = true;
				// Only the first tick queues the delete; afterwards the entry's photo number must
				// be 0 again and the file gone from disk.
				f.BeginInvoke((Action)(() => Click(f, "labelDelete_Click")));
			});
			Assert.Equal(0L, Id("select notePhotoNo from noteDetail where nodeID = " + food));
			Assert.False(File.Exists(file));
		}

		/// <summary>
		/// Entries go in with evaluations 1, 3, 2, so neither insert order nor its reverse matches
		/// 3, 2, 1; only a descending sort by noteEval passes.
		/// </summary>
		[Fact]
		public void SortByEvaluationOrdersTheEntries()
		{
			long food = Food();
			foreach (int eval in new[] { 1, 3, 2 })
				Sql("insert into noteDetail (nodeID, noteValue, noteEval, noteDate, noteDateDay, payType, noteMemo, payDate, payDateDay, payID, acquaintance) values (" + food + ", 1000, " + eval + ", '" + today.Substring(0, 6) + "', '" + today.Substring(6) + "', 0, '평가" + eval + "', '" + today.Substring(0, 6) + "', '" + today.Substring(6) + "', 0, ' ')");
			var tree = TreeEntry(Open());
			Click(tree, "menuItemSortEval_Click");

			var list = Field<DataWindowControl>(tree, "dw_list");
			// The ints 2 and 1 widen to double so the array matches GetItemDouble's results.
			Assert.Equal(new[] { 3.0, 2, 1 }, Enumerable.Range(1, 3).Select(r => list.GetItemDouble(r, "noteEval")));
		}

		/// <summary>
		/// A second 식비 goes under 수입 while the one under 지출 is already a favourite; marking the
		/// second must leave exactly one favourite row.
		/// </summary>
		[Fact]
		public void FavouriteWithATakenNameIsRefused()
		{
			long food = Food();
			Sql("update treeTable set treeFavorite = 'Y' where treeID = " + food);
			long root = Id("select treeID from treeTable where treeName = '수입' and treeParent = 0");
			Sql("update treeTable set treeChild = 1 where treeID = " + root);
			Sql("insert into treeTable (treeName, treeMemo, treeIcon, treeType, treeParent, treePath) values ('식비', ' ', 0, '수입', " + root + ", '0_" + root + "')");
			var tree = TreeEntry(Open());
			var view = Field<TreeView>(tree, "treeView1");
			TreeNode income = view.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "수입");
			income.Expand();
			// Nodes[0] of 수입 is taken as the newly inserted 식비.
			view.SelectedNode = income.Nodes[0];
			Application.DoEvents();
			AsUser(() => Click(tree, "menuItemFavorite_Click"));

			Assert.Equal(1L, Id("select count(*) from treeTable where treeFavorite = 'Y'"));
		}

		// A right-click on a category whose favourite flag is null opens its menu unticked, in the entry tree and in the
		// category picker.
		[Fact]
		public void RightClickOnACategoryWithANullFavouriteFlag()
		{
			long food = Food();
			Sql("update treeTable set treeFavorite = null where treeID = " + food);
			var tree = TreeEntry(Open());
			var view = Field<TreeView>(tree, "treeView1");
			// TreeEntry selected 식비; pressing one pixel inside its bounds puts the right-click on
			// that node.
			var at = view.SelectedNode.Bounds;
			AsUser(() => Call(tree, "treeView1_MouseDown", view, new MouseEventArgs(MouseButtons.Right, 1, at.X + 1, at.Y + 1, 0)));
			Assert.False(Field<MenuItem>(tree, "menuItemFavorite").Checked);
			using (var form = new mideNix.FormItemTree("C"))
			{
				form.Show();
				var picker = Field<TreeView>(form, "treeView1");
				TreeNode spending = picker.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "지출");
				spending.Expand();
				at = spending.Nodes[0].Bounds;
				// No dialog is expected here, so the call isn't wrapped in AsUser; the next assert
				// checks the press also selected the node.
				Call(form, "treeView1_MouseDown", picker, new MouseEventArgs(MouseButtons.Right, 1, at.X + 1, at.Y + 1, 0));
				Assert.Equal("식비", picker.SelectedNode.Text);
				Assert.False(Field<MenuItem>(form, "menuItemFavorite").Checked);
			}
		}

		// A favourite category keeps its name while its memo is edited, after a first edit was cancelled: both category pickers save the edit.
		[Fact]
		public void FavouriteCategoryMemoIsEditedUnderTheSameName()
		{
			long food = Food();
			Sql("update treeTable set treeFavorite = 'Y' where treeID = " + food);
			// The picker is added to the window before Open shows it, so it becomes visible along
			// with the note panel.
			var picker = new valteRen.uc_itemTree();
			window.Controls.Add(picker);
			Open();
			using (var form = new mideNix.FormItemTree("C"))
			{
				form.Show();
				// The first item is cast to Control so the tuple type is (Control, string) and the
				// uc_itemTree fits as the second owner.
				foreach (var (owner, memo) in new[] { ((Control)form, "외식 포함"), (picker, "간식 포함") })
				{
					var view = Field<TreeView>(owner, "treeView1");
					TreeNode spending = view.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "지출");
					spending.Expand();
					var at = spending.Nodes.Cast<TreeNode>().First(n => n.Text == "식비").Bounds;
					AsUser(() => Call(owner, "treeView1_MouseDown", view, new MouseEventArgs(MouseButtons.Right, 1, at.X + 1, at.Y + 1, 0)));
					// This dialog gets AsUser's default and is closed unanswered, the cancelled
					// first edit.
					AsUser(() => Click(owner, "menuItem2_Click"));
					// The second time the memo box is filled and OK pressed inside the tick; the
					// stored memo must match for each owner in turn.
					AsUser(() => Click(owner, "menuItem2_Click"), f => { Field<TextBox>(f, "textBoxMemo").Text = memo; Click(f, "buttonOK_Click"); });
					Assert.Equal(memo, Sql("select treeMemo from treeTable where treeID = " + food));
				}
			}
		}

		[Fact]
		public void EasyEntryIsSavedToNoteDetailAndBank()
		{
			Sql("insert into bankTable (bankName, bankdate, accountType, bankVisible, bankStatus, bankOrder) values ('생활통장', '" + today + "', 0, 1, 'Y', 1)");
			long bank = Id("select max(bankID) from bankTable");
			long salary = Id("select treeID from treeTable where treeName = '수입' and treeParent = 0");
			var note = Open();
			var entry = Field<valteRen.uc_noteInput>(note, "uc_noteInput1");
			var tree = Field<ComboBox>(entry, "comboBoxTree");
			// The combo lists the root income category as "[수입] 수입"; it is chosen by that text.
			tree.SelectedIndex = tree.Items.IndexOf("[수입] 수입");
			Field<ComboBox>(entry, "comboBoxPay").SelectedItem = "생활통장";
			Field<TextBox>(entry, "textBoxNoteMemo").Text = "월급";
			// Typed with separators as a user would; the stored value must be the plain 2500000.
			Field<TextBox>(entry, "textBoxMoney").Text = "2,500,000";
			Click(entry, "labelSave_Click");

			Assert.Equal(2500000L, Id("select noteValue from noteDetail where nodeID = " + salary + " and payType = 1 and bankID = " + bank + " and noteDate + noteDateDay = '" + today + "'"));
			// The bank movement links to the note through treeID, compared with the newest noteID,
			// so exactly one movement must exist for that entry.
			Assert.Equal(1L, Id("select count(*) from bankDetail where bankID = " + bank + " and bankType = 1 and bankMoney = 2500000 and treeID = (select max(noteID) from noteDetail)"));
			Assert.Equal("월급", Field<ListView>(entry, "listViewNote").Items[0].SubItems[1].Text);
		}

		[Fact]
		public void BankAccountIsAddedInMiniBankManager()
		{
			var form = new valteRen.FormMiniBankManager();
			// Showing the form runs inside AsUser because loading can raise a message box.
			AsUser(() => { form.Show(); Application.DoEvents(); });
			var list = Field<DataWindowControl>(form, "dw_listBank");
			Click(form, "labelBankAdd_Click");
			list.SetItemString(1, "bankName", "월급통장");
			list.SetItemString(1, "bankAccountNumber", "110-123");
			list.SetItemDouble(1, "bankMoney", 300000);
			AsUser(() => Click(form, "labelBankSave_Click"));
			form.Close();

			long bank = Id("select bankID from bankTable where bankName = '월급통장' and bankAccountNumber = '110-123'");
			// The opening amount is expected as a bankType 1 movement in bankDetail for the new
			// account.
			Assert.Equal(300000L, Id("select sum(bankMoney) from bankDetail where bankType = 1 and bankID = " + bank));
			Assert.True(form.checkSave());
		}

		// An only row named like the cash account is refused; a saved account deleted with the delete button stays in
		// bankTable, hidden, when the list is saved afterwards.
		[Fact]
		public void MiniBankManagerRefusesAReservedNameAndKeepsADeletedAccount()
		{
			var form = new valteRen.FormMiniBankManager();
			AsUser(() => { form.Show(); Application.DoEvents(); });
			var list = Field<DataWindowControl>(form, "dw_listBank");
			Action<string> add = name =>
			{
				Click(form, "labelBankAdd_Click");
				list.SetItemString(1, "bankName", name);
				list.SetItemDouble(1, "bankMoney", 0);
				AsUser(() => Click(form, "labelBankSave_Click"));
			};
			add("현금");
			// The count of 0 also requires bankTable to start empty in the saved database.
			Assert.Equal(0L, Id("select count(*) from bankTable"));
			// The refused row is still row 1, so renaming it and saving again stores it as 월급통장.
			list.SetItemString(1, "bankName", "월급통장");
			AsUser(() => Click(form, "labelBankSave_Click"));
			add("생활통장");
			// FindRow returns the matching row number between row 1 and the last row; SetRow makes
			// it current for the delete.
			list.SetRow(list.FindRow("bankname = '월급통장'", 1, list.RowCount));
			AsUser(() => Click(form, "labelBankDelete_Click"));
			// Adding one more account is the save after the delete, which must keep the deleted
			// row with its prefixed name and bankVisible 0.
			add("비상금통장");
			form.Close();

			Assert.Equal(1L, Id("select count(*) from bankTable where bankName = '[삭제]월급통장' and bankVisible = 0"));
			Assert.Equal(1L, Id("select count(*) from bankTable where bankName = '비상금통장'"));
		}

		[Fact]
		public void CheckCardIsAddedInMiniCardManager()
		{
			Sql("insert into bankTable (bankName, bankdate, accountType, bankVisible, bankStatus, bankOrder) values ('결제통장', '" + today + "', 0, 1, 'Y', 1)");
			long bank = Id("select max(bankID) from bankTable");
			var form = new valteRen.FormMiniCardManager();
			form.Show();
			Application.DoEvents();
			var list = Field<DataWindowControl>(form, "dw_listCard");
			AsUser(() => Click(form, "labelCardAdd_Click"));
			list.SetItemString(1, "cardmemo", "생활체크");
			list.SetItemDouble(1, "cardtype", 0);
			list.SetItemDouble(1, "cardcompany", 1);
			// cardpaybank takes the bank's id; the assert reads it back from cardTable.bankID.
			list.SetItemDouble(1, "cardpaybank", bank);
			AsUser(() => Click(form, "labelCardSave_Click"));
			form.Close();

			Assert.Equal(bank, Id("select bankID from cardTable where cardMemo = '생활체크' and cardType = 0"));
		}

		// With saved check cards (pay day -1) in the list another card still saves, and a card deleted with the delete
		// button keeps its row, hidden.
		[Fact]
		public void MiniCardManagerSavesBesideSavedCheckCardsAndKeepsADeletedCard()
		{
			Sql("insert into bankTable (bankName, bankdate, accountType, bankVisible, bankStatus, bankOrder) values ('결제통장', '" + today + "', 0, 1, 'Y', 1)");
			long bank = Id("select max(bankID) from bankTable");
			valteRen.FormMiniCardManager form = null;
			DataWindowControl list = null;
			// The form is opened twice so that the second time its list is loaded from the saved
			// cards.
			Action open = () =>
			{
				form = new valteRen.FormMiniCardManager();
				form.Show();
				Application.DoEvents();
				list = Field<DataWindowControl>(form, "dw_listCard");
			};
			// add only fills the new row; saving is separate, so two cards go in with one save.
			Action<string> add = name =>
			{
				AsUser(() => Click(form, "labelCardAdd_Click"));
				list.SetItemString(1, "cardmemo", name);
				list.SetItemDouble(1, "cardtype", 0);
				list.SetItemDouble(1, "cardcompany", 1);
				list.SetItemDouble(1, "cardpaybank", bank);
			};
			open();
			add("생활체크");
			add("교통체크");
			AsUser(() => Click(form, "labelCardSave_Click"));
			form.Close();
			open();
			list.SetRow(list.FindRow("cardmemo = '생활체크'", 1, list.RowCount));
			AsUser(() => Click(form, "labelCardDelete_Click"));
			add("새체크");
			AsUser(() => Click(form, "labelCardSave_Click"));
			form.Close();

			Assert.Equal(1L, Id("select count(*) from cardTable where cardMemo = '새체크'"));
			// The deleted card keeps its row with the [삭제카드] prefix and cardVisible 0.
			Assert.Equal(1L, Id("select count(*) from cardTable where cardMemo = '[삭제카드]생활체크' and cardVisible = 0"));
		}

		// Saving an edited prepaid card that has spending keeps the remaining amount shown.
		[Fact]
		public void PrepaidCardKeepsItsRemainingAmountWhenSaved()
		{
			long food = Food();
			Sql("insert into bankTable (bankName, bankdate, accountType, bankVisible, bankStatus, bankOrder) values ('생활통장', '" + today + "', 0, 1, 'Y', 1)");
			Sql("insert into cardTable (cardMemo, cardName, cardOrder, cardCompany, cardType, cardNumber, cardStatus, cardVisible) values ('교통카드', '티머니', 1, 50000, 9, '****', 'Y', 1)");
			long card = Id("select max(cardid) from cardTable");
			// One 8000 entry, payType 3, is charged to the card that stores 50000 in cardCompany.
			Sql("insert into noteDetail (nodeID, noteValue, noteEval, noteDate, noteDateDay, payType, noteMemo, payDate, payDateDay, payID, cardID, acquaintance) values (" + food + ", 8000, 0, '" + today.Substring(0, 6) + "', '" + today.Substring(6) + "', 3, '버스', '" + today.Substring(0, 6) + "', '" + today.Substring(6) + "', 0, " + card + ", ' ')");
			var form = new valteRen.FormMiniCardManager();
			form.Show();
			Application.DoEvents();
			Field<ComboBox>(form, "comboBoxCardType").SelectedIndex = 1;
			var list = Field<DataWindowControl>(form, "dw_listCard");
			// The expected 42000 is 50000 less the 8000 entry, and must be unchanged after saving.
			Assert.Equal(42000d, list.GetItemDouble(1, "remainedmoney"));
			var grid = list.Controls.OfType<DataGridView>().First();
			// Push gets grid row 0 and the cardname column's index, found case-insensitively, so
			// the save has an edited row.
			Call(list, "Push", 0, grid.Columns.Cast<DataGridViewColumn>().First(c => string.Equals(c.Name, "cardname", StringComparison.OrdinalIgnoreCase)).Index, "교통카드2");
			AsUser(() => Click(form, "labelCardSave_Click"));

			Assert.Equal(42000d, list.GetItemDouble(1, "remainedmoney"));
			form.Close();
		}

		// A fractional calculator result in the cash service amount is rounded to whole won.
		[Fact]
		public void CardCashAmountFromTheCalculatorIsRoundedToWholeWon()
		{
			using (var form = new mideNix.FormCardCash2("C"))
			{
				bool applied = false;
				// Only the first tick types 1000.4 into the calculator and queues Apply.
				AsUser(() => Call(form, "textBoxCashMoney_DoubleClick", null, EventArgs.Empty), f =>
				{
					if (applied) return;
					applied = true;
					Field<TextBox>(f, "calculText").Text = "1000.4";
					f.BeginInvoke((Action)(() => Click(f, "buttonApply_Click")));
				});
				// 1000.4 rounds to 1000, shown with a separator.
				Assert.Equal("1,000", Field<TextBox>(form, "textBoxCashMoney").Text);
			}
		}

		[Fact]
		public void SyncResetOfPcDataIsSentToServer()
		{
			// A fresh folder per run, where the server writes posts.txt.
			string dir = Path.Combine(Path.GetTempPath(), "valteRenHs" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			// Binding to port 0 lets the system pick a free port, which is read back and released
			// for the server.
			var l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			IWebProxy proxy = WebRequest.DefaultWebProxy;
			// The server gets the port and folder on its command line; its output is redirected so
			// the test can wait for it.
			var server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Application.StartupPath, "HomeServer.exe") + "\" " + port + " \"" + dir + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
			try
			{
				// The first output line is taken as the sign that the server is listening.
				server.StandardOutput.ReadLine();
				// Pointing the default proxy at the local server sends the application's web
				// requests there.
				WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
				// Every tree row is marked 'U' first, so the final count shows the reset rewrote
				// all of them to 'I'.
				Sql("update treeTable set n_share = 'U'");
				var note = Open();
				note.sUD("family", "family1234");
				note.setMenuView(99);
				AsUser(() => Click(Field<valteRen.uc_syncManager>(note, "uc_syncManager1"), "labelResetPC_Click"));

				Assert.Contains("controlType=deleteSyncServer", File.ReadAllText(Path.Combine(dir, "posts.txt")));
				Assert.Equal(0L, Id("select count(*) from treeTable where n_share <> 'I'"));
			}
			finally
			{
				// Runs even when an assert fails, so no server or proxy outlives the test.
				server.Kill();
				WebRequest.DefaultWebProxy = proxy;
				Directory.Delete(dir, true);
			}
		}

		// A card cash service (내역구분 5 typed in the row, then FormCardCash2) is charged to the card's payment
		// once, also when the next entry is saved; that entry, typed without a memo, is saved with a blank memo.
		[Fact]
		public void CardCashServiceIsChargedOnceAndAnEntryWithoutMemoSaves()
		{
			Sql("insert into bankTable (bankName, bankdate, accountType, bankVisible, bankStatus, bankOrder) values ('결제통장', '" + today + "', 0, 1, 'Y', 1)");
			Sql("insert into cardTable (bankID, cardMemo, cardType, cardCompany, cardPayDay, cardCashFrom, cardCashTo, cardVisible, cardStatus, cardOrder) values ((select max(bankID) from bankTable), '신한 신용카드', 2, 0, '25', '015', '114', 1, 'Y', 1)");
			long card = Id("select max(cardid) from cardTable"), food = Food();
			var tree = TreeEntry(Open());
			var list = Field<DataWindowControl>(tree, "dw_list");
			var grid = list.Controls.OfType<DataGridView>().First();
			Click(tree, "pictureBoxAdd_Click");
			bool asked = false;
			// Pushing "5" into row 0's notepay cell opens FormCardCash2; other dialogs are closed,
			// and only the first tick fills the form and queues OK.
			AsUser(() => Call(list, "Push", 0, grid.Columns.Cast<DataGridViewColumn>().First(c => string.Equals(c.Name, "notepay", StringComparison.OrdinalIgnoreCase)).Index, "5"), f =>
			{
				if (!(f is mideNix.FormCardCash2)) { f.Close(); return; }
				if (asked) return;
				asked = true;
				Field<ComboBox>(f, "comboBox1").SelectedItem = "신한 신용카드";
				Field<ComboBox>(f, "comboBoxType").SelectedIndex = 0;
				Field<TextBox>(f, "textBoxCashMoney").Text = "100,000";
				f.BeginInvoke(new MethodInvoker(() => Click(f, "labelOK_Click")));
			});
			Assert.Equal(100000L, Id("select sum(bankMoney) from bankDetail where cardid = " + card));

			// The second row has no memo; it must save with ' ' and the card's total must stay
			// 100000, so this save doesn't charge the service again.
			Click(tree, "pictureBoxAdd_Click");
			list.SetItemDouble(1, "noteValue", 8000);
			AsUser(() => Click(tree, "pictureBoxSave_Click"));
			Assert.Equal(1L, Id("select count(*) from noteDetail where nodeID = " + food + " and noteValue = 8000 and noteMemo = ' '"));
			Assert.Equal(100000L, Id("select sum(bankMoney) from bankDetail where cardid = " + card));
		}

		// In 현금 입출금, 내역구분 2 typed into a new row opens the withdrawal dialog and 3 the transfer dialog;
		// cancelled, the row goes and the grid's edit ends.
		[Fact]
		public void CashWithdrawalAndTransferOpenTheirDialogs()
		{
			var note = Open();
			note.setMenuView(2);
			var tree = Field<valteRen.uc_treeInput>(note, "uc_treeInput1");
			var view = Field<TreeView>(tree, "treeView1");
			// 현금 입출금 is a direct child of the top node, unlike the categories TreeEntry picks.
			view.SelectedNode = view.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "현금 입출금");
			var list = Field<DataWindowControl>(tree, "dw_list");
			var grid = list.Controls.OfType<DataGridView>().First();
			int pay = grid.Columns.Cast<DataGridViewColumn>().First(c => string.Equals(c.Name, "notepay", StringComparison.OrdinalIgnoreCase)).Index;
			var opened = new System.Collections.Generic.List<string>();
			foreach (string type in new[] { "2", "3" })
			{
				Click(tree, "pictureBoxAdd_Click");
				// The value goes through the cell editor and is committed by EndEdit, the path a
				// user's typing takes.
				grid.CurrentCell = grid[pay, 0];
				grid.BeginEdit(true);
				grid.EditingControl.Text = type;
				// Each dialog is recorded by type name and closed, which cancels it; the row must
				// then be gone.
				AsUser(() => grid.EndEdit(), f => { opened.Add(f.GetType().Name); f.Close(); });
				Assert.Equal(0, list.RowCount);
			}
			// Distinct drops repeats, since one dialog can be seen on several ticks before it
			// closes.
			Assert.Equal(new[] { "FormBankOutput", "FormBankMove" }, opened.Distinct());
		}

		// A user's double-click on the amount cell of a saved entry opens the calculator once, and its result is saved.
		// The cell is current, so the first press opens the cell's editor and the second press reaches the editor, as Mono's
		// input delivers them; here each press and release is handed to the window under the pointer, as the X driver does.
		[Fact]
		public void DoubleClickOnAmountCellOpensTheCalculatorOnce()
		{
			long food = Food();
			var tree = TreeEntry(Open());
			var list = Field<DataWindowControl>(tree, "dw_list");
			var grid = list.Controls.OfType<DataGridView>().First();
			Click(tree, "pictureBoxAdd_Click");
			list.SetItemDouble(1, "noteValue", 8000);
			AsUser(() => Click(tree, "pictureBoxSave_Click"));
			list.SetColumn("noteValue");
			// The current cell's rectangle in grid coordinates, row 0; its centre is the click
			// point.
			var r = grid.GetCellDisplayRectangle(grid.CurrentCell.ColumnIndex, 0, false);
			var at = new System.Drawing.Point(r.X + r.Width / 2, r.Y + r.Height / 2);
			var calculators = new System.Collections.Generic.List<Form>();
			// A form already in the list is skipped on later ticks, so Assert.Single catches any
			// second calculator.
			AsUser(() => { ClickAt(grid, at); ClickAt(grid, at); }, f =>
			{
				if (calculators.Contains(f)) return;
				calculators.Add(f);
				Field<TextBox>(f, "calculText").Text = "9000";
				f.BeginInvoke((Action)(() => Click(f, "buttonApply_Click")));
			});
			AsUser(() => Click(tree, "pictureBoxSave_Click"));

			Assert.IsType<Lanrerel.FormCalculator>(Assert.Single(calculators));
			Assert.Equal(9000L, Id("select noteValue from noteDetail where nodeID = " + food));
		}

		// A left press and release at p, sent to the control under p: the grid or the cell editor it shows there.
		static void ClickAt(Control c, System.Drawing.Point p)
		{
			// Walks down to the deepest visible child at p, converting p into each child's
			// coordinates through screen coordinates, so the messages reach the cell editor once
			// it covers the cell.
			for (Control child; (child = c.GetChildAtPoint(p, GetChildAtPointSkip.Invisible)) != null; c = child) p = child.PointToClient(c.PointToScreen(p));
			// lParam packs y in the high 16 bits and x in the low ones, e.g. (30, 12) gives 12 *
			// 65536 + 30 = 786462; wParam 1 marks the left button as down.
			Call(c, "WndProc", Message.Create(c.Handle, 0x201, (IntPtr)1, (IntPtr)(p.Y << 16 | p.X))); // WM_LBUTTONDOWN
			Call(c, "WndProc", Message.Create(c.Handle, 0x202, IntPtr.Zero, (IntPtr)(p.Y << 16 | p.X))); // WM_LBUTTONUP
			// Runs whatever the press and release queued before the next click.
			Application.DoEvents();
		}
	}
}
