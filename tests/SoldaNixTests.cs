/*
 * Drives the SoldaNix main form end to end with no person at the keyboard. Each test rebuilds the
 * database with sqlite3 in the constructor, then starts FormMain. It sets values in the form's
 * DataWindow controls and calls the private event handlers by name through Reflect, then checks
 * the stored rows with scalar queries. AsUser runs a call while a 50 ms timer answers the dialogs
 * it opens, so modal boxes do not stall the test thread. Start can register a car first, and the
 * tests' direct inserts assume that car has carid 1.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Sybase.DataWindow;
using SoldaNix;
using Xunit;
using static Tests.Reflect;

namespace Tests
{
	// SoldaNix.exe: FormMain made as Main makes it and driven through its handlers. FormMain reads
	// soldaNixNote.mdb from its own folder, so each test puts there a fresh pre-upgrade copy made from
	// data/soldaNixNote.sql (as the build makes it) and puts the previous file back afterwards.
	public class SoldaNixTests : IDisposable
	{
		/// <summary>
		/// Used by the constructor, Dispose, Sql and the backup test, so every direct query reads
		/// and writes the same file the form opens.
		/// </summary>
		static readonly string Db = Path.Combine(Application.StartupPath, "soldaNixNote.mdb");
		/// <summary>
		/// xUnit makes a new instance for each test, so each test gets its own temp file for saving
		/// and restoring the database.
		/// </summary>
		readonly string kept = Path.GetTempFileName();

		public SoldaNixTests()
		{
			// Db must already exist, or File.Copy throws and the test fails before anything is
			// changed. The copy happens before the delete, so the original survives if the copy
			// fails.
			File.Copy(Db, kept, true);
			File.Delete(Db);
			// -bail makes sqlite3 stop at the first failing statement. WaitForExit ensures the
			// file is complete before FormMain or Sql opens it. The database path is double-quoted
			// for the command line, and the script path is single-quoted inside the .read command.
			Process.Start(new ProcessStartInfo("sqlite3", "-bail \"" + Db + "\" \".read '" + Script() + "'\"") { UseShellExecute = false }).WaitForExit();
		}

		/// <summary>
		/// xUnit calls this after each test, even a failing one, so whatever the test wrote is
		/// overwritten with the saved copy.
		/// </summary>
		public void Dispose()
		{
			File.Copy(kept, Db, true);
			File.Delete(kept);
		}

		/// <summary>
		/// CallerFilePath is filled in at compile time with this source file's path, so the script
		/// is found beside the source tree (tests/../data) and not in the output folder. Callers
		/// must pass no argument.
		/// </summary>
		static string Script([CallerFilePath] string src = "") { return Path.Combine(Path.GetDirectoryName(src), "..", "data", "soldaNixNote.sql"); }

		/// <summary>
		/// The name is the form's designer field, for example "dw_fuel" or "dw_check".
		/// </summary>
		static DataWindowControl Dw(object form, string name) { return Field<DataWindowControl>(form, name); }

		// Runs `run` while a timer plays the user: Mono's message boxes are answered "yes", other windows go to `user`.
		static void AsUser(Action run, Action<Form> user = null)
		{
			// The tick runs on the UI thread while run() sits inside a modal loop, and the modal
			// loop keeps dispatching timer messages. That is what lets a ShowDialog or MessageBox
			// call inside run() return.
			var timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				// OpenForms is copied with ToArray because answering a box or calling user can
				// close forms while the loop runs. Message boxes are matched by type name, and
				// setting DialogResult closes them as Yes. user is called on every tick for each
				// visible form, so it can see the same form again until it closes.
				foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
					if (f.GetType().Name == "MessageBoxForm") f.DialogResult = DialogResult.Yes;
					else if (f.Visible && user != null) user(f);
			};
			timer.Start();
			// Disposing the timer stops its ticks, so this call's callback never acts on a later
			// test's windows.
			try { run(); } finally { timer.Dispose(); }
		}

		/// <summary>
		/// Runs one statement through the type named System.Data.OleDb.OleDbConnection inside
		/// FormMain's assembly, reached by reflection, so the test uses the same data path as the
		/// form. ExecuteScalar gives the first column of the first row, which is null or ignored
		/// for inserts and deletes. Assert.Equal compares the result as object, so the expected
		/// value's type must match what the column returns.
		/// </summary>
		static object Sql(string sql)
		{
			Assembly asm = typeof(FormMain).Assembly;
			var con = Activator.CreateInstance(asm.GetType("System.Data.OleDb.OleDbConnection"), "Data Source=" + Db);
			Call(con, "Open");
			// Close runs in finally so that a failing statement does not leave the file open for
			// the next query or for the form.
			try { return Call(Activator.CreateInstance(asm.GetType("System.Data.OleDb.OleDbCommand"), sql, con), "ExecuteScalar"); }
			finally { Call(con, "Close"); }
		}

		// FormMain as Main runs it (shown, so its Load lists the cars), with a car registered through the car panel.
		static FormMain Start(string car = null)
		{
			var form = new FormMain();
			// Construction alone is not enough; Load runs only when the form is shown.
			form.Show();
			if (car == null) return form;
			var combo = Field<ComboBox>(form, "comboBoxCar");
			combo.SelectedIndex = 2;
			// The new car goes into row 1 of the car panel with a first km of 1000, which later
			// tests read back as the history km.
			Dw(form, "dw_car_information").SetItemString(1, "carregistername", car);
			Dw(form, "dw_car_information").SetItemDouble(1, "carfirstkm", 1000);
			// Saving goes through AsUser so that the confirmation boxes raised by the save are
			// answered Yes.
			AsUser(() => Click(form, "labelCarSave_Click"));
			// Selecting the car by its name makes it the current car for the rest of the test.
			// This only works once the save has added the car to the combo.
			combo.SelectedItem = car;
			return form;
		}

		static void Edit(FormMain form, string dw, int row, string column, double value)
		{
			// SetItemDouble alone does not raise ItemChanged. The handler is therefore called by
			// hand with the row and column, the way the DataWindow calls it after a user edit, so
			// the form's recalculations run.
			Dw(form, dw).SetItemDouble(row, column, value);
			Call(form, dw + "_ItemChanged", Dw(form, dw), new Sybase.DataWindow.ItemChangedEventArgs { RowNumber = row, ColumnName = column });
		}

		/// <summary>
		/// In yyyyMMdd form, matching the date columns and the backup folder names.
		/// </summary>
		static string Today { get { return DateTime.Today.ToString("yyyyMMdd"); } }

		[Fact]
		public void StartUpgradesFreshDatabaseOnce()
		{
			// The row exists before the first start, so the upgrade must give old rows the new
			// columns (a memo of one space, b_no 0) and leave oilAmount at 40.
			Sql("insert into oilTable (carid, oilAmount) values (1, 40)");
			// No AsUser here, so this upgrade must not raise a dialog, or the test would block.
			using (Start()) { }
			Assert.Equal(" ", Sql("select oilMemo from oilTable"));
			Assert.Equal(0, Sql("select b_no from oilTable"));
			Assert.Equal(40.0, Sql("select oilAmount from oilTable"));
			Assert.Equal("Y", Sql("select tableUpdate20081006 from setupTable"));
			using (Start()) { }
			// The second start finds the upgrade already marked done, and the oil table still
			// holds its single row.
			Assert.Equal(1, Sql("select count(*) from oilTable"));
		}

		// A database from before the 20080221 update (no setupTable and the tables made with it) is upgraded at the
		// first start and opens again at the next.
		[Fact]
		public void StartUpgradesDatabaseOlderThanTheSetupTable()
		{
			// Each drop is a separate sqlite3 run, waited on before the next drop, so the four
			// tables are gone before FormMain opens the file.
			foreach (string table in new[] { "setupTable", "checkTable", "checkHistoryTable", "carOutputTable" })
				Process.Start(new ProcessStartInfo("sqlite3", "\"" + Db + "\" \"drop table " + table + "\"") { UseShellExecute = false }).WaitForExit();
			Sql("insert into oilTable (carid, oilAmount) values (1, 40)");
			// Both starts run under AsUser, so any boxes the upgrade raises are answered Yes. The
			// second start shows that the upgraded file opens again.
			AsUser(() => { using (Start()) { } });
			AsUser(() => { using (Start()) { } });
			Assert.Equal("Y", Sql("select tableUpdate20081006 from setupTable"));
			Assert.Equal("Y", Sql("select tableUpdate20080304 from setupTable"));
			Assert.Equal(40.0, Sql("select oilAmount from oilTable"));
			// carOutputTable is made again by the upgrade, and it is empty.
			Assert.Equal(0, Sql("select count(*) from carOutputTable"));
		}

		[Fact]
		public void CarIsRegisteredWithItsCheckListEditedAndDeleted()
		{
			using (var form = Start("쏘나타"))
			{
				// Registering the car seeds 21 check items, each with a different name.
				Assert.Equal(21, Sql("select count(*) from checkTable"));
				Assert.Equal(21, Sql("select count(distinct c_name) from checkTable"));
				Assert.Equal("Y", Sql("select tableUpdate20080421 from setupTable"));
				Click(form, "pictureBoxBt1_Click");
				Dw(form, "dw_car_information").SetItemString(1, "carowner", "홍길동");
				AsUser(() => Click(form, "labelCarSave_Click"));
				Assert.Equal("홍길동", Sql("select carOwner from carInformationTable where carName = '쏘나타'"));
				// Deleting the only car removes its carInformationTable row and reloads the combo.
				// With no car left, the combo holds 4 entries.
				AsUser(() => Click(form, "labelCarDelete_Click"));
				Assert.Equal(0, Sql("select count(*) from carInformationTable"));
				Assert.Equal(4, Field<ComboBox>(form, "comboBoxCar").Items.Count);
			}
		}

		[Fact]
		public void FuelPurchaseWorksOutLitresAndKeepsItsExpense()
		{
			using (var form = Start("모닝"))
			{
				Click(form, "pictureBoxBt3_Click");
				var fuel = Dw(form, "dw_fuel");
				// first is the first day of the current month in yyyyMMdd form, the day the
				// calendar callback double-clicks.
				string first = DateTime.Today.ToString("yyyyMM") + "01";
				Click(form, "labelFuelAdd_Click");
				// Focusing the fueldate cell opens the calendar form. The callback finds the day
				// label whose DateTime Tag equals first and double-clicks it, which puts that date
				// in the row.
				AsUser(() => Call(form, "dw_fuel_ItemFocusChanged", fuel, new ItemFocusChangedEventArgs { RowNumber = 1, ColumnName = "fueldate" }), f =>
				{
					if (f is Lanrerel.FormCalendar)
						Call(f, "day_DoubleClick", f.Controls.OfType<Label>().First(l => l.Tag is DateTime && ((DateTime)l.Tag).ToString("yyyyMMdd") == first), EventArgs.Empty);
				});
				Assert.Equal(first, fuel.GetItemString(1, "fueldate"));
				fuel.SetItemDouble(1, "oilbank", 1);
				fuel.SetItemDouble(1, "fuelkm", 1500);
				fuel.SetItemString(1, "oilmemo", "가득");
				// Edit raises ItemChanged for price and then money, so the form works out litres:
				// 60000 / 1500 = 40.
				Edit(form, "dw_fuel", 1, "payperliter", 1500);
				Edit(form, "dw_fuel", 1, "oil_money", 60000);
				Assert.Equal(40, fuel.GetItemDouble(1, "oilamount"));
				AsUser(() => Click(form, "labelFuelSave_Click"));
				Assert.Equal(40.0, Sql("select oilAmount from oilTable"));
				// Saving a fill also writes an expense row of type 주유비 that carries the money,
				// with a note made from the station name.
				Assert.Equal("SK에너지 주유", Sql("select b_note from carOutputTable where b_type = '주유비' and b_money = 60000"));
				// Same money at 2000 a litre: saving again updates the existing oil row to 60000 /
				// 2000 = 30 litres instead of adding a row.
				Edit(form, "dw_fuel", 1, "payperliter", 2000);
				AsUser(() => Click(form, "labelFuelSave_Click"));
				Assert.Equal(30.0, Sql("select oilAmount from oilTable"));
				// Deleting the fill removes its expense row as well, leaving both tables empty.
				AsUser(() => Click(form, "labelFuelDelete_Click"));
				Assert.Equal(0, Sql("select count(*) from oilTable"));
				Assert.Equal(0, Sql("select count(*) from carOutputTable"));
			}
		}

		[Fact]
		public void GasStationIsAddedRenamedAndDeleted()
		{
			using (var form = Start("모닝"))
			{
				Click(form, "pictureBoxBt3_Click");
				var name = Field<TextBox>(form, "textBoxOilBankName");
				var list = Field<ComboBox>(form, "comboBoxOilBank");
				name.Text = "동네주유소";
				// The station is added, then selected by name and saved under a new name, so the
				// rename updates that row instead of adding a new one.
				AsUser(() => Click(form, "labelOilBankAdd_Click"));
				list.SelectedItem = "동네주유소";
				name.Text = "큰길주유소";
				AsUser(() => Click(form, "labelOilBankSave_Click"));
				Assert.Equal(1, Sql("select count(*) from oilBankTable where oilBankName = '큰길주유소'"));
				list.SelectedItem = "큰길주유소";
				AsUser(() => Click(form, "labelOilBankDelete_Click"));
				// After the delete, the table is back to its 5 seeded rows, and the combo holds 6
				// items.
				Assert.Equal(5, Sql("select count(*) from oilBankTable"));
				Assert.Equal(6, list.Items.Count);
			}
		}

		[Fact]
		public void CheckListSortsAndItsNewItemAndHistoryAreSaved()
		{
			using (var form = Start("모닝"))
			{
				Click(form, "pictureBoxBt4_Click");
				var check = Dw(form, "dw_check");
				// Sorting at index 2 and then index 1 puts 타이밍벨트 first among the seeded items.
				Field<ComboBox>(form, "comboBoxCheckSort").SelectedIndex = 2;
				Field<ComboBox>(form, "comboBoxCheckSort2").SelectedIndex = 1;
				Assert.Equal("타이밍벨트", check.GetItemString(1, "c_name"));
				// The added row is number 22, after the 21 seeded items.
				Click(form, "labelCheckAdd_Click");
				check.SetItemString(22, "c_type", "점검");
				check.SetItemString(22, "c_name", "브레이크액");
				check.SetItemString(22, "c_each", "km");
				check.SetItemDouble(22, "c_amount", 40000);
				AsUser(() => Click(form, "labelCheckSave_Click"));
				Assert.Equal(1, Sql("select count(*) from checkTable where c_name = '브레이크액' and c_amount = 40000"));
				// Saving reloads and re-sorts the list, so the oil item is looked up by name
				// instead of by a fixed row.
				int oil = check.FindRow("c_name = '엔진오일'", 1, check.RowCount);
				// Focusing c_check opens a non-modal history form for that item; Single() checks
				// that exactly one is open.
				Call(form, "dw_check_ItemFocusChanged", check, new ItemFocusChangedEventArgs { RowNumber = oil, ColumnName = "c_check" });
				var history = Application.OpenForms.OfType<FormCheckHistory>().Single();
				Click(history, "labelAdd_Click");
				foreach (string column in new[] { "h_company", "h_tel", "h_memo" })
					Dw(history, "dw_list").SetItemString(1, column, "동네카센터");
				AsUser(() => Click(history, "labelSave_Click"));
				history.Close();
				// The history row takes 1000 km, the first km given to the car in Start.
				Assert.Equal(1000, Sql("select h_km from checkHistoryTable where h_company = '동네카센터'"));
				oil = check.FindRow("c_name = '엔진오일'", 1, check.RowCount);
				// Saving the history updates the item's last date to today and leaves 5000 km
				// remaining.
				Assert.Equal(Today, check.GetItemString(oil, "c_last_date"));
				Assert.Equal(5000, check.GetItemDouble(oil, "c_remain_km"));
				// SetRow makes the oil item current so the delete acts on it. Its history goes
				// with it, and the count returns to 21: 21 seeded + 1 added - 1 deleted.
				check.SetRow(oil);
				AsUser(() => Click(form, "labelCheckDelete_Click"));
				Assert.Equal(0, Sql("select count(*) from checkHistoryTable"));
				Assert.Equal(21, Sql("select count(*) from checkTable"));
			}
		}

		// 삭제 on an empty list (check items, a check item's history, expenses) leaves everything as it is.
		[Fact]
		public void DeleteOnAnEmptyListDoesNothing()
		{
			using (var form = Start("모닝"))
			{
				Click(form, "pictureBoxBt4_Click");
				var check = Dw(form, "dw_check");
				// Row 1 has no history yet, so the history form opens with an empty list.
				Call(form, "dw_check_ItemFocusChanged", check, new ItemFocusChangedEventArgs { RowNumber = 1, ColumnName = "c_check" });
				var history = Application.OpenForms.OfType<FormCheckHistory>().Single();
				Assert.Equal(0, Dw(history, "dw_list").RowCount);
				AsUser(() => Click(history, "labelDelete_Click"));
				history.Close();
				// Emptying checkTable directly and pressing the panel button again reloads
				// dw_check with 0 rows.
				Sql("delete from checkTable");
				Click(form, "pictureBoxBt4_Click");
				Assert.Equal(0, check.RowCount);
				AsUser(() => Click(form, "labelCheckDelete_Click"));
				Click(form, "pictureBoxBt5_Click");
				Assert.Equal(0, Dw(form, "dw_output").RowCount);
				AsUser(() => Click(form, "labelOutputDelete_Click"));
				// The car's row is still there after the three empty deletes.
				Assert.Equal(1, Sql("select count(*) from carInformationTable"));
			}
		}

		[Fact]
		public void ExpenseIsSavedFilteredByTypeAndDeleted()
		{
			using (var form = Start("모닝"))
			{
				Click(form, "pictureBoxBt5_Click");
				var output = Dw(form, "dw_output");
				Click(form, "labelOutputAdd_Click");
				foreach (string column in new[] { "b_type", "b_note", "b_memo" })
					output.SetItemString(1, column, "수리비");
				output.SetItemDouble(1, "b_money", 120000);
				// The new row's date is today, which the query below matches.
				AsUser(() => Click(form, "labelOutputSave_Click"));
				Assert.Equal(120000, Sql("select b_money from carOutputTable where b_type = '수리비' and b_date = '" + Today + "'"));
				var type = Field<ComboBox>(form, "comboBoxOutputSort");
				// Changing the type filter reloads dw_output: another type gives 0 rows, and the
				// saved type gives 1.
				type.SelectedItem = "주유비";
				Assert.Equal(0, output.RowCount);
				type.SelectedItem = "수리비";
				Assert.Equal(1, output.RowCount);
				// A from date after today hides today's row; setting it back to today brings the
				// row back so the delete can act on it.
				Field<DateTimePicker>(form, "dateTimePickerFrom").Value = DateTime.Today.AddDays(1);
				Assert.Equal(0, output.RowCount);
				Field<DateTimePicker>(form, "dateTimePickerFrom").Value = DateTime.Today;
				AsUser(() => Click(form, "labelOutputDelete_Click"));
				Assert.Equal(0, Sql("select count(*) from carOutputTable"));
			}
		}

		[Fact]
		public void StatisticsGiveKmPerLitreAndMonthlyTotalsOfEveryType()
		{
			using (var form = Start("모닝"))
			{
				string month = DateTime.Today.ToString("yyyyMM");
				// One fill of 40 litres with 500 km driven, so 500 / 40 = 12.5 km/L for that
				// station and overall.
				Sql("insert into oilTable (carid, oilDate, oilBankID, oilAmount, moneyPerLiter, carKM, carKMDistance, oilMemo, b_no) values (1, '" + month + "01', 2, 40, 1500, 1000, 500, ' ', 0)");
				// The two expenses, 120000 and 30000, show in the monthly totals as 120 and 30.
				Sql("insert into carOutputTable (carid, b_date, b_type, b_money) values (1, '" + month + "02', '수리비', 120000)");
				Sql("insert into carOutputTable (carid, b_date, b_type, b_money) values (1, '" + month + "03', '합의금', 30000)");
				Click(form, "pictureBoxBt6_Click");
				var byStation = Dw(form, "dw_st_fuel");
				Assert.Equal("GS칼텍스", byStation.GetItemString(1, "sname"));
				Assert.Equal(12.5, byStation.GetItemDouble(1, "sdata"));
				Assert.Equal("12.5 km / L", Field<Label>(form, "labelAvgFuel").Text);
				var total = Dw(form, "dw_st_output_total");
				// Month columns are named sdt plus the month number with no zero padding, such as
				// sdt3 or sdt11.
				string sdt = "sdt" + DateTime.Today.Month;
				Assert.Equal(120, total.GetItemDouble(total.FindRow("sname = '수리비'", 1, total.RowCount), sdt));
				Assert.Equal(30, total.GetItemDouble(total.FindRow("sname = '합의금'", 1, total.RowCount), sdt));
				// A from date after the fill's day leaves the per-station list empty.
				Field<DateTimePicker>(form, "dateTimePickerFuelFrom").Value = DateTime.Today.AddDays(1);
				Assert.Equal(0, byStation.RowCount);
			}
		}

		[Fact]
		public void DeletingTheNewestFillLeavesKmPerLitreOfTheFillsLeft()
		{
			using (var form = Start("모닝"))
			{
				string month = DateTime.Today.ToString("yyyyMM");
				// Three fills of 40 litres at km 1000, 1500 and 1950, with distances of 500, 450
				// and 0.
				foreach (string fill in new[] { "01', 1000, 500", "02', 1500, 450", "03', 1950, 0" })
					Sql("insert into oilTable (carid, oilBankID, oilAmount, moneyPerLiter, oilDate, carKM, carKMDistance, oilMemo, b_no) values (1, 2, 40, 1500, '" + month + fill + ", ' ', 0)");
				Click(form, "pictureBoxBt3_Click");
				// The newest fill (km 1950) is listed first, so it is the row the delete removes.
				Assert.Equal(1950, Dw(form, "dw_fuel").GetItemDouble(1, "fuelkm"));
				AsUser(() => Click(form, "labelFuelDelete_Click"));
				Click(form, "pictureBoxBt6_Click");
				Assert.Equal("12.5 km / L", Field<Label>(form, "labelAvgFuel").Text);
			}
		}

		[Fact]
		public void MainAsksTheVersionStandInAndRunsFormMainWhenCurrent()
		{
			// Listening on port 0 lets the system choose a free port. It is read back and released
			// for the server process to take.
			var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			free.Start();
			int port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			var server = Process.Start(new ProcessStartInfo("mono", "HomeServer.exe " + port + " homeserver") { WorkingDirectory = Application.StartupPath, UseShellExecute = false, RedirectStandardOutput = true });
			var proxy = System.Net.WebRequest.DefaultWebProxy;
			try
			{
				// The server writes a line once it is ready; this first read waits for that line
				// before Main runs.
				server.StandardOutput.ReadLine();
				// WebRequest uses the default proxy unless told otherwise, so the version check
				// Main makes is sent to the local server. The old proxy is put back in finally.
				System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy("127.0.0.1", port);
				bool shown = false;
				// Main is private and static, so it is reached by reflection. The callback records
				// that FormMain appeared and closes it, so Main can return.
				AsUser(() => typeof(FormMain).GetMethod("Main", Any).Invoke(null, null), f => { if (f is FormMain) { shown = true; f.Close(); } });
				Assert.True(shown);
				// The server's next output line logs the version request and its status.
				Assert.Contains("soldaNixVersion.htm -> 200", server.StandardOutput.ReadLine());
			}
			finally { server.Kill(); System.Net.WebRequest.DefaultWebProxy = proxy; }
		}

		[Fact]
		public void BannerAndAboutLinksStartTheBrowser()
		{
			string dir = Path.Combine(Path.GetTempPath(), "soldanix" + Guid.NewGuid().ToString("N")), log = Path.Combine(dir, "log");
			Directory.CreateDirectory(dir);
			// The script is named iexplore and placed first on PATH, so opening a link appends its
			// arguments to log instead of starting a browser.
			File.WriteAllText(Path.Combine(dir, "iexplore"), "#!/bin/sh\necho \"$@\" >> '" + log + "'\n");
			Process.Start("chmod", "+x " + Path.Combine(dir, "iexplore")).WaitForExit();
			string path = Environment.GetEnvironmentVariable("PATH");
			Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
			try
			{
				using (var form = Start())
				{
					Click(form, "pictureBoxBanner_Click");
					AsUser(() => Click(form, "pictureBox1_Click"), f => { if (f is FormAboutSoldaNix) { Click(f, "label2_Click"); f.Close(); } });
				}
				// The launches run as separate processes, so the test polls up to 100 times at 50
				// ms (about 5 s) until two lines are there.
				for (int i = 0; i < 100 && (!File.Exists(log) || File.ReadAllLines(log).Length < 2); i++) System.Threading.Thread.Sleep(50);
				// Distinct and OrderBy make the check independent of launch order and of repeated
				// writes.
				Assert.Equal(new[] { "http://www.narae.example", "http://www.sample-works.example" }, File.ReadAllLines(log).Distinct().OrderBy(s => s));
			}
			finally { Environment.SetEnvironmentVariable("PATH", path); Directory.Delete(dir, true); }
		}

		[Fact]
		public void ClosingBacksUpTodayAndDropsBackupsOlderThanSixMonths()
		{
			// A backup folder in the yyyyMMdd form with a day far in the past, which closing must
			// delete.
			string old = Path.Combine(Application.StartupPath, "BackUp", "20000101");
			Directory.CreateDirectory(old);
			// Closing the form makes today's backup and prunes old folders before the assertions
			// run.
			Start().Close();
			Assert.False(Directory.Exists(old));
			Assert.True(File.Exists(Path.Combine(Application.StartupPath, "BackUp", Today, "soldaNixNote.mdb")));
		}

		// A user's typing in one cell, through the grid's own edit path (ItemChanged is raised by the DataWindow).
		static void Typing(DataWindowControl dw, int row, string column, string text)
		{
			// The DataWindow's grid is its first DataGridView child.
			var grid = dw.Controls.OfType<DataGridView>().First();
			// Push takes a 0-based row (hence row - 1), the grid column index found by
			// case-insensitive name, and the text as typed.
			Call(dw, "Push", row - 1, grid.Columns.Cast<DataGridViewColumn>().First(c => string.Equals(c.Name, column, StringComparison.OrdinalIgnoreCase)).Index, text);
		}

		// Fuel typed into the grid. A row without km is refused; bought by money, its litres follow from money
		// and price; bought by litres, its expense keeps 0 won; 통계 then gives km/L.
		[Fact]
		public void FuelTypedByMoneyOrByLitresIsSavedAndARowWithoutKmIsRefused()
		{
			using (var form = Start("모닝"))
			{
				Click(form, "pictureBoxBt3_Click");
				var fuel = Dw(form, "dw_fuel");
				Click(form, "labelFuelAdd_Click");
				fuel.SetItemDouble(1, "oilbank", 1);
				// A station is set but km is missing, so the save writes nothing.
				AsUser(() => Click(form, "labelFuelSave_Click"));
				Assert.Equal(0, Sql("select count(*) from oilTable"));
				Typing(fuel, 1, "fuelkm", "1000");
				Typing(fuel, 1, "payperliter", "1500");
				// 60000 / 1500 = 40 litres are worked out from money and price.
				Typing(fuel, 1, "oil_money", "60000");
				AsUser(() => Click(form, "labelFuelSave_Click"));
				Click(form, "labelFuelAdd_Click");
				fuel.SetItemDouble(1, "oilbank", 1);
				Typing(fuel, 1, "fuelkm", "1500");
				Typing(fuel, 1, "payperliter", "2000");
				// Litres typed directly, 20 at 2000, with no money; the expense saved with this
				// fill has b_money 0.
				Typing(fuel, 1, "oilamount", "20");
				AsUser(() => Click(form, "labelFuelSave_Click"));
				Assert.Equal(40.0, Sql("select oilAmount from oilTable where carKM = 1000"));
				Assert.Equal(0, Sql("select b_money from carOutputTable where b_no = (select max(b_no) from carOutputTable)"));
				Click(form, "pictureBoxBt6_Click");
				// The 500 km between the two fills over the first fill's 40 litres gives 12.5.
				Assert.Equal("12.5 km / L", Field<Label>(form, "labelAvgFuel").Text);
			}
		}
	}
}
