/*
 * Tests the mideNix and valteRen forms end to end by building each form, setting its private
 * controls by name through the Reflect helpers and calling its event handlers, then checking its
 * getters and the Access database it wrote. A Windows Forms timer in AsUser plays the user on any
 * window the handler opens, such as a calculator, calendar, item tree or message box, so that
 * modal calls return. Db and Scalar prepare data: some tests run on a private copy of
 * lanrerelData.mdb, while others write to the program folder's own database and delete their
 * marked rows in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static Tests.Reflect;

namespace Tests
{
	// The 001 forms and shared dialogs, driven the way their callers drive them.
	public class MideNixFormsTests
	{
		// Runs `run` while a timer plays the user on every open window (modal dialogs, message boxes).
		static void AsUser(Action run, Action<Form> user)
		{
			// A Windows Forms timer ticks on the UI thread, and a modal dialog's message loop
			// keeps pumping it, so `user` gets to act while `run` is blocked inside ShowDialog or
			// a message box.
			var timer = new Timer { Interval = 50 };
			// The open forms are copied with ToArray first because `user` may close a form, which
			// would change Application.OpenForms while it is being enumerated.
			timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) if (f.Visible) user(f); };
			timer.Start();
			try { run(); } finally { timer.Dispose(); }
		}

		// Answers a message box with `answer` (or its only button); closes help memos.
		static bool Answer(Form f, DialogResult answer)
		{
			// Returns true when the form was handled and false for any other window, so callers
			// can pass it straight to AsUser.
			if (f is mideNix.FormShowHelpMemo) { f.Close(); return true; }
			// The message box is recognised by its runtime type name rather than its type.
			if (f.GetType().Name != "MessageBoxForm") return false;
			// Buttons are matched by their text against the DialogResult name, such as "Yes" or
			// "OK"; if none matches, the first button is pressed, so an OK-only box still closes
			// when Yes was asked for.
			var buttons = f.Controls.OfType<Button>().ToList();
			(buttons.FirstOrDefault(b => b.Text == answer.ToString()) ?? buttons[0]).PerformClick();
			return true;
		}

		// A fresh copy of lanrerelData.mdb in its own folder, with the given rows added (Jet replacement in mideNix).
		static string Db(params string[] sql)
		{
			// The "N" format gives the Guid as 32 hex digits with no dashes, so every call gets
			// its own folder and tests never share a database file.
			string dir = Path.Combine(Path.GetTempPath(), "m001a" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			// Rows come from the template in the program folder, so IDs read from that template
			// (see the withdrawal test) also hold in the copy.
			File.Copy(Path.Combine(Application.StartupPath, "lanrerelData.mdb"), Path.Combine(dir, "lanrerelData.mdb"));
			// The folder path returned here is what the forms take as their data folder argument.
			foreach (string s in sql) Scalar(dir, s);
			return dir;
		}

		/// <summary>
		/// Runs one statement against `file` in `dir` and returns ExecuteScalar's result, which is
		/// null for inserts, updates and deletes.
		/// </summary>
		static object Scalar(string dir, string sql, string file = "lanrerelData.mdb")
		{
			// The OleDb connection and command types are looked up by name in the assembly that
			// holds FormBankMove, so the tests use the same data layer as the forms.
			Assembly asm = typeof(mideNix.FormBankMove).Assembly;
			var con = Activator.CreateInstance(asm.GetType("System.Data.OleDb.OleDbConnection"), "Data Source=" + dir + "\\" + file);
			Call(con, "Open");
			// The connection is closed in finally, so the file is released even when the statement
			// throws.
			try { return Call(Activator.CreateInstance(asm.GetType("System.Data.OleDb.OleDbCommand"), sql, con), "ExecuteScalar"); }
			finally { Call(con, "Close"); }
		}

		/// <summary>
		/// Looks up a bank's ID by its name, as inserted through Db, so the tests compare against
		/// whatever ID the database assigned.
		/// </summary>
		static int BankId(string dir, string bank) { return Convert.ToInt32(Scalar(dir, "select bankID from bankTable where bankName = '" + bank + "'")); }

		// Double-clicks an amount box and works out 10000 / 3 on the calculator that opens, then applies it.
		static string Calculated(Form form, string handler)
		{
			// `done` makes the key sequence run only once, because the timer keeps ticking while
			// the calculator is still open.
			bool done = false;
			AsUser(() => Call(form, handler, null, EventArgs.Empty), f =>
			{
				if (done || !(f is Lanrerel.FormCalculator)) return;
				done = true;
				// The keys enter 10000 / 3 = 3333.33…, and the amount box is expected to show it
				// as the whole amount "3,333".
				foreach (string h in new[] { "button_1_Click", "button_0_Click", "button_0_Click", "button_0_Click", "button_0_Click", "buttonDivide_Click", "button_3_Click", "button_equal_Click", "buttonApply_Click" })
					Click(f, h);
			});
			// Takes the text box name from the handler name, up to the first underscore; for
			// example "textBoxMoney_DoubleClick" gives "textBoxMoney".
			return Field<TextBox>(form, handler.Substring(0, handler.IndexOf('_'))).Text;
		}

		[Fact]
		public void FixedDayKeepsMonthlyDayAndStartDatePickedInCalendar()
		{
			DateTime next = DateTime.Today.AddMonths(1);
			using (var form = new mideNix.FormSetFixedDay("C"))
			{
				form.setUp(1, 24, 0);
				form.Show();
				AsUser(() => Click(form, "pictureBoxDay_Click"), f =>
				{
					if (!(f is Lanrerel.FormCalendar)) return;
					Click(f, "labelNext_Click");
					// The calendar's day labels carry their DateTime in Tag; the label for the
					// 15th of the next month is found by that tag.
					var day = f.Controls.OfType<Label>().First(l => l.Tag is DateTime && (DateTime)l.Tag == new DateTime(next.Year, next.Month, 15));
					Call(f, "day_DoubleClick", day, EventArgs.Empty);
				});
				Click(form, "pictureBoxOK_Click");
				Assert.True(form.getApplied());
				Assert.Equal(24, form.getComboBox1());
				// The picked start date comes back as yyyyMMdd, while the label shows the same
				// date as yyyy/MM/dd; the monthly day of 24 given to setUp stays unchanged.
				Assert.Equal(next.ToString("yyyyMM") + "15", form.getNowDate());
				Assert.Equal(next.ToString("yyyy/MM/") + "15", Field<Label>(form, "labelToday").Text);
			}
		}

		[Fact]
		public void WithdrawalTakesFeeCategoryPickedInItemTree()
		{
			string dir = Db("insert into bankTable (bankName, bankVisible, bankOrder) values ('급여통장', 1, 1)");
			// The ID is read from the program folder's database; Db copied this file, so the ID is
			// the same in `dir`.
			long spending = Convert.ToInt64(Scalar(Application.StartupPath, "select treeID from treeTable where treeName = '지출'"));
			using (var form = new mideNix.FormBankOutput(dir))
			{
				form.Show();
				AsUser(() => Call(form, "textBoxTree_MouseDown", null, null), f =>
				{
					if (!(f is mideNix.FormItemTree)) return;
					var tree = Field<TreeView>(f, "treeView1");
					// Picks the 지출 node under the tree's first root node; the test expects this
					// choice to become the form's tree ID.
					tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "지출");
				});
				Field<ComboBox>(form, "comboBox1").SelectedIndex = 0;
				Field<TextBox>(form, "textBoxCashMoney").Text = "50,000";
				Field<TextBox>(form, "textBoxPayMoney").Text = "1,000";
				// Yes is given to every message box the OK handler raises.
				AsUser(() => Click(form, "labelOK_Click"), f => Answer(f, DialogResult.Yes));
				Assert.Equal(spending, (long)form.getTreeID());
				Assert.Equal(BankId(dir, "급여통장"), form.getBankID());
				Assert.Equal(50000, form.getCashMoney());
				// The chosen category is also expected to be stored as the withdrawal setting in
				// the copied database.
				Assert.Equal(spending, Convert.ToInt64(Scalar(dir, "select bankOutputMoneyTreeID from lanrerelSetupTable")));
			}
		}

		[Fact]
		public void TransferResolvesBothAccountsAndKeepsFeeCategory()
		{
			string dir = Db("insert into bankTable (bankName, bankVisible, bankOrder) values ('급여통장', 1, 1)",
				"insert into bankTable (bankName, bankVisible, bankOrder) values ('적금통장', 1, 2)",
				"update lanrerelSetupTable set moveMoneyTreeID = 7");
			using (var form = new mideNix.FormBankMove(dir))
			{
				form.Show();
				Field<ComboBox>(form, "comboBoxOutput").SelectedItem = "급여통장";
				Field<ComboBox>(form, "comboBoxInput").SelectedItem = "적금통장";
				Field<TextBox>(form, "textBoxMoney").Text = "300,000";
				Field<TextBox>(form, "textBoxCheckMoney").Text = "500";
				// label3_Click acts as the form's confirm button; after it, the getters return the
				// two resolved bank IDs and the amounts without their commas.
				Click(form, "label3_Click");
				Assert.Equal(new[] { BankId(dir, "급여통장"), BankId(dir, "적금통장"), 300000, 500, 7 }, new[] { form.getSelectedOutputBank(), form.getSelectedInputBank(), form.getMoney(), form.getCheckMoney(), form.getTreeID() });
			}
		}

		[Fact]
		public void CalculatorFractionGoesIntoTheAmountBoxesAsWholeWon()
		{
			string dir = Db("insert into bankTable (bankName, bankVisible, bankOrder) values ('급여통장', 1, 1)",
				"insert into cardTable (cardMemo, cardVisible, cardStatus, cardOrder) values ('생활카드', 1, 'Y', 1)");
			using (var form = new mideNix.FormBankMove(dir))
			{
				form.Show();
				Assert.Equal(new[] { "3,333", "3,333" }, new[] { Calculated(form, "textBoxMoney_DoubleClick"), Calculated(form, "textBoxCheckMoney_DoubleClick") });
			}
			using (var form = new mideNix.FormBankOutput(dir))
			{
				form.Show();
				Assert.Equal(new[] { "3,333", "3,333" }, new[] { Calculated(form, "textBoxCashMoney_DoubleClick"), Calculated(form, "textBoxPayMoney_DoubleClick") });
			}
			using (var form = new mideNix.FormCardCash(dir))
			{
				// The card form raises a message box while it is being shown, so Show runs inside
				// AsUser and the box is answered with OK.
				AsUser(() => form.Show(), f => Answer(f, DialogResult.OK));
				Assert.Equal(new[] { "3,333", "3,333" }, new[] { Calculated(form, "textBoxCashMoney_DoubleClick"), Calculated(form, "textBoxPayMoney_DoubleClick") });
			}
		}

		[Fact]
		public void InstalmentDialogClosedByTheWindowGivesNoMonths()
		{
			using (var form = new mideNix.FormGetMonth())
			{
				// Closing the form itself, rather than pressing a button, is the case being
				// tested: getMonth is expected to be 0.
				AsUser(() => form.ShowDialog(), f => { if (f is mideNix.FormGetMonth) f.Close(); });
				Assert.Equal(0, form.getMonth());
			}
		}

		[Fact]
		public void CashAdvanceCountsAsSavedOnlyWhenUserAgrees()
		{
			string dir = Db("insert into cardTable (cardMemo, cardVisible, cardStatus, cardOrder) values ('생활카드', 1, 'Y', 1)",
				"update lanrerelSetupTable set cardCashMoneyTreeID = 7");
			using (var form = new mideNix.FormCardCash(dir))
			{
				AsUser(() => form.Show(), f => Answer(f, DialogResult.OK));
				Field<ComboBox>(form, "comboBoxType").SelectedIndex = 0;
				Field<ComboBox>(form, "comboBox1").SelectedIndex = 0;
				Field<TextBox>(form, "textBoxCashMoney").Text = "200,000";
				Field<TextBox>(form, "textBoxPayMoney").Text = "3,000";
				// With No the cash advance is not saved; the same form then accepts Yes on a
				// second OK, and checkSave turns true.
				AsUser(() => Click(form, "labelOK_Click"), f => Answer(f, DialogResult.No));
				Assert.False(form.checkSave());
				AsUser(() => Click(form, "labelOK_Click"), f => Answer(f, DialogResult.Yes));
				Assert.True(form.checkSave());
				Assert.Equal(new[] { Convert.ToInt32(Scalar(dir, "select cardID from cardTable where cardMemo = '생활카드'")), 200000, 3000, 7 }, new[] { form.getCardID(), form.getCardCashMoney(), form.getCarCashPayMoneyI(), form.getTreeID() });
			}
		}

		[Fact]
		public void CalendarMonthShowsTheDaysEntriesAndLunarDate()
		{
			// FormNoteCalendar takes no data folder, so the row goes into the program folder's own
			// database and is removed in finally by its marked memo.
			string dir = Application.StartupPath;
			Scalar(dir, "insert into noteDetail (nodeID, noteMemo, noteDate, noteDateDay, noteValue, payType, payID, noteEval, payDate, payDateDay, noteWeek, noteMemoAuto, acquaintance) values (7, 'm001a 설 장보기', '202402', '10', 12345, 0, 0, 0, '202402', '10', 6, 0, '')");
			try
			{
				using (var cal = new mideNix.FormNoteCalendar(2024, 2))
				{
					cal.Show();
					// 2024-02-01 is a Thursday, so the 10th is cell 13; it is 설날 (lunar 1.1) of 갑진년
					Assert.Equal(new[] { "10", "1.1", "지출", "12,345" }, new[] { "dayDate13", "dayLunar13", "dayTitleB13", "dayDataB13" }.Select(n => Field<Label>(cal, n).Text));
					var lunar = Activator.CreateInstance(typeof(mideNix.FormNoteCalendar).GetNestedType("lunar_t"));
					var args = new object[] { 2024, 2, 10, lunar };
					// Reflection passes `args` to the method, so the filled lunar value is read
					// from args[3], which works whether lunar_t is a class or a struct.
					Assert.True((bool)Call(cal, "SolarToLunar", args));
					Assert.Equal("갑진", Field<string>(args[3], "h_year"));
					Click(cal, "dayTitleB13_Click");
					// Clicking the day's spending title opens the day list; Single also checks
					// that exactly one such list is open.
					var list = Application.OpenForms.OfType<mideNix.FormMiniNote>().Single();
					Assert.Equal(1, Field<Sybase.DataWindow.DataWindowControl>(list, "dw_list").RowCount);
					list.Close();
				}
			}
			finally { Scalar(dir, "delete from noteDetail where noteMemo = 'm001a 설 장보기'"); }
		}

		// The balance list types (6 예금, 7 적금, 8 대출) have no query of their own: the list opens empty.
		[Fact]
		public void BalanceListTypesOpenEmpty()
		{
			// labelNotice is expected to be visible for each of the three types; in these lists, a
			// visible notice is what marks the list as empty.
			foreach (int type in new[] { 6, 7, 8 })
				using (var form = new mideNix.FormMiniNote("C", type, "20240301", "20240331"))
				{
					form.Show();
					Assert.True(Field<Label>(form, "labelNotice").Visible);
				}
		}

		// The card spendings of one note, opened by its key, print through the program folder's library and print layout.
		[Fact]
		public void NoteDetailPrintsThroughTheProgramsLibrary()
		{
			string dir = Db("insert into cardTable (cardName, cardMemo) values ('씨티', '생활카드')");
			// The new card's ID comes from max(cardID) and is joined into the insert text, so the
			// note belongs to the card that was just added.
			Scalar(dir, "insert into noteDetail (nodeID, noteMemo, noteDate, noteDateDay, noteValue, payType, cardID, payID, payDate, payDateDay, acquaintance) values (7, '할부 결제', '202403', '05', 12000, 3, " + Scalar(dir, "select max(cardID) from cardTable") + ", -5, '202404', '10', ' ')");
			using (var form = new mideNix.FormMiniNote(dir, 5))
			{
				form.Show();
				var print = Field<Sybase.DataWindow.DataWindowControl>(form, "dw_print");
				// The print dialog is cancelled, so nothing goes to a printer, but dw_print has
				// already been filled and can be checked.
				AsUser(() => Click(form, "labelPrint_Click"), f => { if (f.GetType().Name == "DialogForm") f.DialogResult = DialogResult.Cancel; });
				Assert.Equal(1, print.RowCount);
				Assert.Equal(Application.StartupPath + "\\yuritdw.pbl", print.LibraryList);
				Assert.Equal("dw_mininote_print", print.DataWindowObject);
			}
		}

		[Fact]
		public void AutoBudgetSavesTheMonthsBudgetPerCategory()
		{
			string dir = Application.StartupPath;
			try
			{
				using (var form = new mideNix.FormAutoBudget(2033, 6, "20330601"))
				{
					form.Show();
					var dw = Field<Sybase.DataWindow.DataWindowControl>(form, "dw_budget");
					// Finds the 지출 row among all rows, from row 1 to RowCount, and sets its budget
					// before saving.
					int row = dw.FindRow("treename = '지출'", 1, dw.RowCount);
					dw.SetItemDouble(row, "budget", 500000);
					Click(form, "labelSave_Click");
					Assert.True(form.checkSave());
				}
				// Month 6 passed to the form is stored in the bmonth6 column of that year's
				// budgetList row.
				Assert.Equal(500000L, Convert.ToInt64(Scalar(dir, "select bmonth6 from budgetList where byear = 2033 and treeid = 7")));
			}
			finally { Scalar(dir, "delete from budgetList where byear = 2033"); }
		}

		[Fact]
		public void PhotoSavedIntoTheDiaryKeepsTheDiaryMonth()
		{
			string dir = Application.StartupPath, file = Path.Combine(dir, "photo", "m001a-diary.jpg");
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			// A 4×4 bitmap gives the form a real image file under photo to save.
			using (var image = new System.Drawing.Bitmap(4, 4)) image.Save(file);
			try
			{
				using (var form = new valteRen.FormNotePhoto(0, "20311026", "점심", 8000))
				{
					form.Show();
					// The private file name field is set directly, so no file picker has to be
					// shown.
					form.GetType().GetField("is_fileName", Any).SetValue(form, "m001a-diary.jpg");
					Field<CheckBox>(form, "checkBoxDiary").Checked = true;
					AsUser(() => Click(form, "labelSave_Click"), f => Answer(f, DialogResult.OK));
				}
				// diaryMonth is expected to be 10, from characters 4–5 of "20311026"; the diary
				// lives in lanrerelDiary.mdb, which is why Scalar is given that file.
				Assert.Equal(10, Convert.ToInt32(Scalar(dir, "select diaryMonth from diary where diaryDate = '20311026'", "lanrerelDiary.mdb")));
			}
			finally
			{
				Scalar(dir, "delete from diary where diaryDate = '20311026'", "lanrerelDiary.mdb");
				Scalar(dir, "delete from notePhotoTable where photoFileName = 'm001a-diary.jpg'");
				File.Delete(file);
			}
		}

		[Fact]
		public void ExcelSheetIsOpenedAndItsColumnsMapped()
		{
			string dir = Db(), csv = Path.Combine(dir, "bank.csv"), xlsx = Path.Combine(dir, "bank.xlsx");
			// The CSV's header row gives the column names that the combo boxes list and that the
			// mapping below picks from.
			File.WriteAllText(csv, "일자,적요,거래처,금액\r\n2024-03-02,점심,김밥집,6500\r\n2024-03-03,커피,카페,4100\r\n", System.Text.Encoding.UTF8);
			var xl = new Microsoft.Office.Interop.Excel.ApplicationClass();
			object m = Type.Missing;
			// OpenText reads the CSV with the comma flag set (the ninth argument) and double
			// quotes as the text qualifier, and SaveAs writes it as an .xlsx workbook for the form
			// to open.
			xl.Workbooks.OpenText(csv, m, 1, m, Microsoft.Office.Interop.Excel.XlTextQualifier.xlTextQualifierDoubleQuote, m, m, m, true, m, m, m, m, m, m, m, m, m);
			xl.ActiveWorkbook.SaveAs(xlsx, Microsoft.Office.Interop.Excel.XlFileFormat.xlOpenXMLWorkbook, m, m, m, m, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, m, m, m, m, m);
			using (var form = new mideNix.FormGetFromExcel(xlsx))
			{
				form.Show();
				var date = Field<ComboBox>(form, "comboBoxDate");
				Assert.Contains("적요", date.Items.Cast<object>().Select(o => o.ToString()));
				date.SelectedItem = "일자";
				Field<ComboBox>(form, "comboBoxMemo").SelectedItem = "적요";
				Field<ComboBox>(form, "comboBoxAcquaintance").SelectedItem = "거래처";
				Field<ComboBox>(form, "comboBoxMoney").SelectedItem = "금액";
				Click(form, "labelOK_Click");
				Assert.True(form.checkLoaded());
				// The query lists the mapped columns in the order account, date, memo, amount, and
				// leaves the fifth slot unmapped as ' '.
				Assert.Equal("[거래처], [일자], [적요], [금액],  ' ' ", form.getQuery());
			}
		}

		// A file that can't be opened leaves the boxes empty; OK is refused and the query maps no column.
		[Fact]
		public void ExcelFileThatFailsToLoadGivesAnEmptyQuery()
		{
			using (var form = new mideNix.FormGetFromExcel(Path.Combine(Db(), "없는 파일.xls")))
			{
				// OK answers both the error box shown when the file fails to open and any box
				// raised by the refused OK.
				AsUser(() => { form.Show(); Click(form, "labelOK_Click"); }, f => Answer(f, DialogResult.OK));
				Assert.False(form.checkLoaded());
				Assert.Equal("' ', ' ', ' ', ' ', ' ' ", form.getQuery());
			}
		}

		[Fact]
		public void RechargeFromAnAccountShowsInTheCardsChargeList()
		{
			string dir = Application.StartupPath;
			Scalar(dir, "insert into bankTable (bankName, bankVisible, bankOrder) values ('m001a 충전통장', 1, 99)");
			try
			{
				using (var form = new mideNix.FormRechargeManager("m001a 교통카드", 9901))
				{
					form.Show();
					// Charge type index 1 is expected to appear in the card's charge list as
					// chargetype 2.
					Field<ComboBox>(form, "comboBoxType").SelectedIndex = 1;
					Field<ComboBox>(form, "comboBoxBank").SelectedItem = "m001a 충전통장";
					Field<TextBox>(form, "textBoxMoney").Text = "30,000";
					Click(form, "labelCharge_Click");
					Assert.True(form.checkSaved());
				}
				using (var list = new mideNix.FormRechargeCardManager(9901))
				{
					list.Show();
					var dw = Field<Sybase.DataWindow.DataWindowControl>(list, "dw_list");
					Assert.Equal(new[] { 1d, 30000d, 2d }, new[] { dw.RowCount, dw.GetItemDouble(1, "chargemoney"), dw.GetItemDouble(1, "chargetype") });
				}
				// The bank entry is found by a memo built from the card name given to the
				// constructor, wrapped in brackets and followed by 충전.
				Assert.Equal(30000L, Convert.ToInt64(Scalar(dir, "select bankMoney from bankDetail where bankMemo = '[m001a 교통카드] 충전'")));
			}
			finally
			{
				// Cleanup removes the rows written under card ID 9901 as well as the test bank, so
				// the program folder's database is left without them.
				Scalar(dir, "delete from noteDetail where payID = 9901");
				Scalar(dir, "delete from bankDetail where bankMemo = '[m001a 교통카드] 충전'");
				Scalar(dir, "delete from bankTable where bankName = 'm001a 충전통장'");
			}
		}

		[Fact]
		public void CardApprovalEditIsSavedAndTheOpenerReloads()
		{
			string dir = Application.StartupPath, today = DateTime.Today.ToString("yyyyMMdd");
			// Today's yyyyMMdd is split into noteDate (yyyyMM) and noteDateDay (dd), so the
			// approval list for today shows the row.
			Scalar(dir, "insert into noteDetail (nodeID, noteMemo, noteDate, noteDateDay, noteValue, cardID, payType, acquaintance) values (7, 'm001a 승인', '" + today.Substring(0, 6) + "', '" + today.Substring(6) + "', 8800, 9902, 3, '')");
			try
			{
				bool reloaded = false;
				using (var form = new mideNix.FormAPCardDetail(9902, "m001a 카드", 0))
				{
					// saveAndLoad is how the opener learns it has to reload; the flag records that
					// the event was raised during save.
					form.saveAndLoad += (s, e) => reloaded = true;
					form.Show();
					var grid = Field<DataGridView>(form, "dw_detail");
					Assert.Equal(1, grid.Rows.Count);
					// Editing the 금액 cell is expected to save 9900 over the inserted 8800, as
					// checked in the database after the form is closed.
					grid.Rows[0].Cells["금액"].Value = 9900;
					AsUser(() => Click(form, "labelSave_Click"), f => Answer(f, DialogResult.OK));
				}
				Assert.True(reloaded);
				Assert.Equal(9900L, Convert.ToInt64(Scalar(dir, "select noteValue from noteDetail where cardID = 9902")));
			}
			finally { Scalar(dir, "delete from noteDetail where cardID = 9902"); }
		}
	}
}
