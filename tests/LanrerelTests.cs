/*
 * Starts a local HTTP server process once for the test class, points the default web proxy at it,
 * and then drives the program's sign-in, main window, setup, skin, toolbar, restore and exit forms
 * by reflection. Results are checked in the Access databases in the program folder and in the
 * files the server writes into its data folder. LanrerelServer owns the server process and that
 * folder. LanrerelTests saves the five database files it lists before each test and copies them
 * back afterwards. Modal windows are handled by AsUser, whose timer presses message box buttons
 * and passes other visible forms to a callback while the code under test is blocked. Tests that
 * need an FTP folder set FTPCTRL_ROOT around the call and clear it in finally.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Lanrerel;
using Sybase.DataWindow;
using Xunit;
using static Tests.Reflect;

namespace Tests
{
	// The web stand-in (out/HomeServer.exe) with one user, reached as the programs reach it: as the HTTP proxy.
	public class LanrerelServer : IDisposable
	{
		/// <summary>
		/// The server process; Dispose kills it.
		/// </summary>
		readonly Process server;
		/// <summary>
		/// The folder passed to the server, holding users.txt; tests reach it by reflection to add
		/// users and to read posts.txt.
		/// </summary>
		readonly string dir = Path.Combine(Path.GetTempPath(), "lanrerelHs" + Guid.NewGuid().ToString("N"));

		public LanrerelServer()
		{
			Directory.CreateDirectory(dir);
			// One tab-separated user line; the sign-in test expects class B and number 1234 back
			// for this user.
			File.WriteAllText(Path.Combine(dir, "users.txt"), "tester\tpw1234\tB\t1234\n");
			// Binding to port 0 lets the system choose a free port; the listener is stopped at
			// once so that the server can bind that port itself.
			var l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			// Runs under mono with the port and the data folder as arguments; standard output is
			// redirected so the next line can wait on it.
			server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Application.StartupPath, "HomeServer.exe") + "\" " + port + " \"" + dir + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
			// Blocks until the server writes its first line, which is taken as the sign that it
			// has started.
			server.StandardOutput.ReadLine();
			// Every WebRequest in the process now goes through the server as its proxy, whatever
			// host the program names.
			WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
			// The first start's upgrade of lanrerel.mdb (FormLogin's Load adds autoLogin and the other columns).
			using (var login = new FormLogin())
				typeof(FormLogin).GetMethod("FormLogin_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(login, new object[] { null, EventArgs.Empty });
		}

		public void Dispose()
		{
			// The process is killed rather than asked to stop, then its data folder is removed.
			server.Kill();
			Directory.Delete(dir, true);
		}
	}

	// lanrerel.exe: the forms made and joined as Main and FormLanrerelMain make them. They read their
	// databases from the program folder, so each test works there on the files it changes and puts them back.
	public class LanrerelTests : IClassFixture<LanrerelServer>, IDisposable
	{
		/// <summary>
		/// These files are copied aside before each test and back after it; any other file a test
		/// creates is removed by that test.
		/// </summary>
		static readonly string[] Kept = { "lanrerel.mdb", "lanrerelData.mdb", "lanrerelSkin.mdb", "lanrerelLoan.mdb", "yuritftp.mdb" };
		/// <summary>
		/// A separate folder for this test's copies.
		/// </summary>
		readonly string keep = Path.Combine(Path.GetTempPath(), "lanrerelKeep" + Guid.NewGuid().ToString("N"));
		readonly LanrerelServer server;

		public LanrerelTests(LanrerelServer server)
		{
			this.server = server;
			Directory.CreateDirectory(keep);
			foreach (string f in Kept) File.Copy(Path.Combine(Application.StartupPath, f), Path.Combine(keep, f));
			// Each test starts with no owner recorded and automatic sign-in off.
			Sql("lanrerel.mdb", "update lanrerelUser set ownerID = '', autoLogin = 0");
		}

		public void Dispose()
		{
			// Overwrites the program folder's files with the saved copies, which undoes every
			// database change the test made.
			foreach (string f in Kept) File.Copy(Path.Combine(keep, f), Path.Combine(Application.StartupPath, f), true);
			Directory.Delete(keep, true);
		}

		// Runs `run` while a timer plays the user: message boxes get `answer` (or their only button) and their text goes to
		// `read`, other windows go to `user`.
		static void AsUser(Action run, Action<Form> user = null, string answer = "Yes", Action<string> read = null)
		{
			// Ticks run on the UI thread while the modal loop of whatever run opened keeps pumping
			// messages.
			var timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				// Message boxes are handled whether or not they are visible, but only visible
				// forms are passed to user.
				foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
				{
					if (f.GetType().Name == "MessageBoxForm")
					{
						// msgbox_text is the message box form's private text field, and read
						// receives it before the box is closed.
						if (read != null) read(Field<string>(f, "msgbox_text"));
						// A box with no button labelled answer gets its first button pressed, so
						// boxes with only OK are closed too.
						var buttons = f.Controls.OfType<Button>().ToList();
						(buttons.FirstOrDefault(b => b.Text == answer) ?? buttons[0]).PerformClick();
					}
					else if (f.Visible && user != null) user(f);
				}
			};
			timer.Start();
			try { run(); } finally { timer.Dispose(); }
		}

		/// <summary>
		/// db is a file name in the program folder; an absolute path, as used for the FTP copy,
		/// passes through Path.Combine unchanged.
		/// </summary>
		static object Sql(string db, string sql)
		{
			// The OleDb types are looked up in the program's assembly, so they are the ones the
			// program itself uses.
			Assembly asm = typeof(FormLogin).Assembly;
			var con = Activator.CreateInstance(asm.GetType("System.Data.OleDb.OleDbConnection"), "Data Source=" + Path.Combine(Application.StartupPath, db));
			Call(con, "Open");
			// The connection is closed even when the command throws; the result is the first
			// column of the first row.
			try { return Call(Activator.CreateInstance(asm.GetType("System.Data.OleDb.OleDbCommand"), sql, con), "ExecuteScalar"); }
			finally { Call(con, "Close"); }
		}

		/// <summary>
		/// Shows a new sign-in form, lets choose set options before the ID and password are typed,
		/// and clicks sign-in with AsUser answering messages; the form is returned open so the
		/// caller can read checkLogin.
		/// </summary>
		static FormLogin SignIn(string id, string pw, Action<FormLogin> choose = null)
		{
			var login = new FormLogin();
			login.Show();
			if (choose != null) choose(login);
			Field<TextBox>(login, "textBoxID").Text = id;
			Field<TextBox>(login, "textBoxPw").Text = pw;
			AsUser(() => Click(login, "labelLogin_Click"));
			return login;
		}

		static FormLanrerelMain OpenMain(string userClass = "B")
		{
			// Opens the main window directly with the server's user and the given class, as if
			// sign-in had succeeded.
			var main = new FormLanrerelMain("tester", "pw1234", "1234", userClass, "tester", true);
			main.Show();
			return main;
		}

		// Clicks the main window's menu entry `name` (메뉴 or 설정, at any depth).
		static void Menu(FormLanrerelMain main, string name)
		{
			// Declared first and assigned afterwards, so the lambda can call itself for submenus.
			Func<ToolStripItemCollection, ToolStripItem> find = null;
			// The search is depth first in menu order: an item whose text matches is returned,
			// otherwise the first match among its drop-down items; an unknown name gives null, and
			// PerformClick then throws.
			find = items => items.OfType<ToolStripMenuItem>().Select(i => i.Text == name ? i : find(i.DropDownItems)).FirstOrDefault(i => i != null);
			find(Field<MenuStrip>(main, "menuStrip1").Items).PerformClick();
		}

		[Fact]
		public void SignInThroughWebStandInRefusesWrongPasswordAndAcceptsTheUserAsOwner()
		{
			FormLogin refused = SignIn("tester", "wrong");
			// A wrong password leaves checkLogin false.
			Assert.False(refused.checkLogin());
			refused.Dispose();

			FormLogin login = SignIn("tester", "pw1234");
			Assert.True(login.checkLogin());
			// The right password brings back the number and class from users.txt, records the user
			// as owner in lanrerel.mdb, and sets startFlag to 1 in the data database.
			Assert.Equal("1234", login.getUserNumber());
			Assert.Equal("B", login.getUserClass());
			Assert.Equal("tester", Sql("lanrerel.mdb", "select ownerID from lanrerelUser").ToString().Trim());
			Assert.Equal("1", Sql("lanrerelData.mdb", "select startFlag from lanrerelSetupTable").ToString());
		}

		// 암호 저장 unchecked leaves no password in lanrerel.mdb; checked stores it for the next start.
		[Fact]
		public void SignInStoresThePasswordOnlyWhenSavePasswordIsChecked()
		{
			Assert.True(SignIn("tester", "pw1234", l => Field<CheckBox>(l, "checkBox1").Checked = false).checkLogin());
			// With the box unchecked, the stored value must differ from the typed password.
			Assert.NotEqual("pw1234", Sql("lanrerel.mdb", "select userPassword from lanrerelUser").ToString());
			Assert.True(SignIn("tester", "pw1234", l => Field<CheckBox>(l, "checkBox1").Checked = true).checkLogin());
			Assert.Equal("pw1234", Sql("lanrerel.mdb", "select userPassword from lanrerelUser").ToString());
		}

		// 서버 전송된 자료 with the FTP server unreachable finds nothing sent and signs in with the computer's data.
		[Fact]
		public void ServerDataSignInWithoutFtpFolderGoesOnWithTheComputersData()
		{
			Sql("lanrerelData.mdb", "update lanrerelSetupTable set startFlag = 0");
			// FTPCTRL_ROOT points at a folder that is never created, so the FTP side finds
			// nothing.
			Environment.SetEnvironmentVariable("FTPCTRL_ROOT", Path.Combine(keep, "ftp"));
			FormLogin login;
			try { login = SignIn("tester", "pw1234", l => Field<RadioButton>(l, "radioButtonServer").Checked = true); }
			finally { Environment.SetEnvironmentVariable("FTPCTRL_ROOT", null); }
			Assert.True(login.checkLogin());
		}

		// A password holding the form's own characters (& = + %) reaches the server as typed.
		[Fact]
		public void SignInSendsAPasswordWithFormCharactersAsTyped()
		{
			// Adds a second user whose password uses characters that have a meaning in form
			// encoding.
			File.AppendAllText(Path.Combine(Field<string>(server, "dir"), "users.txt"), "mark\tp&w=1+2%\tB\t1235\n");
			Assert.True(SignIn("mark", "p&w=1+2%").checkLogin());
			// The restore wizard signs in to the server with the same password.
			Directory.CreateDirectory(Path.Combine(Application.StartupPath, "BackUp"));
			FormDataRestore restore = null;
			AsUser(() => { restore = new FormDataRestore("mark", "p&w=1+2%"); restore.Show(); });
			// is_userNumber holds the number the server returned for this user, which is 1235 from
			// the appended line.
			using (restore) Assert.Equal("1235", Field<string>(restore, "is_userNumber"));
		}

		// 서버 전송된 자료 with one listed file not downloaded: the computer's data stays and the sign-in stops, no crash.
		[Fact]
		public void ServerDataSignInWithAFileNotDownloadedKeepsTheComputersData()
		{
			// photoMemo marks which data database is in place: 'computer' here, and 'server' in
			// the copy put in the FTP folder.
			Sql("lanrerelData.mdb", "update lanrerelSetupTable set startFlag = 0, photoMemo = 'computer'");
			string ftp = Path.Combine(keep, "ftp", "home", "mdbftp", "34");
			Directory.CreateDirectory(ftp);
			// The list file and two database copies are placed in the user's folder under the FTP
			// root, where the sign-in looks for them.
			File.WriteAllText(Path.Combine(ftp, "tester.smv"), "20260101|#1#4\n");
			File.Copy(Path.Combine(Application.StartupPath, "lanrerelData.mdb"), Path.Combine(ftp, "tester_yuritdata.mdb"));
			File.Copy(Path.Combine(Application.StartupPath, "lanrerelLoan.mdb"), Path.Combine(ftp, "tester_lanrerelLoan.mdb"));
			Sql(Path.Combine(ftp, "tester_yuritdata.mdb"), "update lanrerelSetupTable set photoMemo = 'server'");
			Environment.SetEnvironmentVariable("FTPCTRL_ROOT", Path.Combine(keep, "ftp"));
			FormLogin login;
			try { login = SignIn("tester", "pw1234", l => Field<RadioButton>(l, "radioButtonServer").Checked = true); }
			finally { Environment.SetEnvironmentVariable("FTPCTRL_ROOT", null); }
			// Sign-in stops, and the data database still holds the computer's photoMemo, so the
			// server copy was not swapped in.
			Assert.False(login.checkLogin());
			Assert.Equal("computer", Sql("lanrerelData.mdb", "select photoMemo from lanrerelSetupTable").ToString());
		}

		[Fact]
		public void SignInBoxStartsEmptySoTheTypedIdIsSent()
		{
			var login = new FormLogin();
			login.Show();
			TextBox id = Field<TextBox>(login, "textBoxID");
			// The ID box must start empty, so that AppendText leaves exactly the typed ID.
			Assert.Equal("", id.Text);
			id.AppendText("tester");
			Field<TextBox>(login, "textBoxPw").Text = "pw1234";
			AsUser(() => Click(login, "labelLogin_Click"));
			Assert.True(login.checkLogin());
		}

		[Fact]
		public void MainWindowOpensMenuScreenInsideUcMainAndToolbarFromToolbarTable()
		{
			using (FormLanrerelMain main = OpenMain())
			{
				main.openMenu("대차대조표");
				Control screen = main.iform_accountMain.getScreen();
				Assert.IsType<mideNix.uc_balanceSheet>(screen);
				// openMenu places the screen inside iform_accountMain, which becomes its parent.
				Assert.Same(main.iform_accountMain, screen.Parent);
				var toolbar = Field<ToolStrip>(main, "toolStrip1");
				// The toolbar holds one item for each toolbarTable row whose tMenu is not 툴바사용안함.
				Assert.Equal(Convert.ToInt32(Sql("lanrerelData.mdb", "select count(*) from toolbarTable where tMenu <> '툴바사용안함'")), toolbar.Items.Count);
				Assert.Equal("tester", FormLanrerelMain.getUserID());
			}
		}

		[Fact]
		public void ExitDialogCancelKeepsMainWindowAndCloseMakesHddBackup()
		{
			// transferToServer 0 keeps this close away from the FTP upload that
			// CloseSendingToServer exercises.
			Sql("lanrerelData.mdb", "update lanrerelSetupTable set startFlag = 1, transferToServer = 0, serverSyncType = 0, updateDate = 'N'");
			FormLanrerelMain main = OpenMain();
			// Cancel in the exit dialog must stop the close and leave the window alive.
			AsUser(() => main.Close(), f => { if (f is FormDbOptimize) Click(f, "labelCancel_Click"); });
			Assert.False(main.IsDisposed);

			// The backup folder is named after today's date as yyyyMMdd, under BackUp.
			string today = Path.Combine(Application.StartupPath, "BackUp", DateTime.Now.ToString("yyyyMMdd"));
			AsUser(() => main.Close(), f => { if (f is FormDbOptimize) Click(f, "labelClose_Click"); });
			Assert.True(main.IsDisposed);
			Assert.True(File.Exists(Path.Combine(today, "lanrerelData.mdb")));
			// Closing also resets startFlag to 0.
			Assert.Equal("0", Sql("lanrerelData.mdb", "select startFlag from lanrerelSetupTable").ToString());
		}

		[Fact]
		public void RestoreWizardPutsBackTheChosenHddBackup()
		{
			// The backup folder is filled with copies of the current databases before photoMemo is
			// changed, so restoring it must undo that change.
			string dir = Path.Combine(Application.StartupPath, "BackUp", "20000101");
			Directory.CreateDirectory(dir);
			foreach (string f in new[] { "lanrerelData.mdb", "lanrerelLoan.mdb", "soldaNixNote.mdb", "lanrerel.mdb", "lanrerelDiary.mdb", "lanrerelCalendar.mdb", "lanrerelBook.mdb", "lanrerelPostIt.mdb" })
				File.Copy(Path.Combine(Application.StartupPath, f), Path.Combine(dir, f), true);
			Sql("lanrerelData.mdb", "update lanrerelSetupTable set photoMemo = 'after backup'");
			try
			{
				FormDataRestore restore = null;
				AsUser(() => { restore = new FormDataRestore("tester", "pw1234"); restore.Show(); });
				var when = Field<ComboBox>(restore, "comboBoxHddTime");
				// The combo lists backups as year 년 month 월 day 일, and IndexOf picks the folder
				// just made.
				when.SelectedIndex = when.Items.IndexOf("2000 년 01 월 01 일");
				AsUser(() => Click(restore, "buttonHDDRestore_Click"));
				Assert.NotEqual("after backup", Sql("lanrerelData.mdb", "select photoMemo from lanrerelSetupTable").ToString());
			}
			finally
			{
				Directory.Delete(dir, true);
				// Removes any .smv list file left in the program folder.
				File.Delete(Path.Combine(Application.StartupPath, "tester.smv"));
			}
		}

		[Fact]
		public void SetupSavesLockTimeAndMainWindowArmsItsLockTimer()
		{
			using (FormLanrerelMain main = OpenMain())
			using (var setup = new FormLanrerelSetup { Owner = main })
			{
				setup.Show();
				Field<TextBox>(setup, "textBoxLockTime").Text = "5";
				// Saving 5 writes lockTime and must also enable timerLock on the main window that
				// owns the setup form.
				AsUser(() => Click(setup, "pictureBoxSetLockTime_Click"));
				Assert.Equal("5", Sql("lanrerelData.mdb", "select lockTime from lanrerelSetupTable").ToString());
				Assert.True(Field<Timer>(main, "timerLock").Enabled);
			}
		}

		[Fact]
		public void SetupResetClearsCheckedAreaAndOptimizes()
		{
			// A fixed expense row, so clearing the checked area has something to remove.
			Sql("lanrerelData.mdb", "insert into fixedOutput (noteMemo, noteValue) values ('월세', 500000)");
			using (FormLanrerelMain main = OpenMain())
			using (var setup = new FormLanrerelSetup { Owner = main })
			{
				setup.Show();
				Field<CheckBox>(setup, "checkBoxCycleOutput").Checked = true;
				// If the mini bank or card manager opens during the reset, it is closed.
				AsUser(() => Click(setup, "pictureBoxReset_Click"), f => { if (f is valteRen.FormMiniBankManager || f is valteRen.FormMiniCardManager) f.Close(); });
			}
			// Only the cycle output box was checked, and fixedOutput must end empty.
			Assert.Equal("0", Sql("lanrerelData.mdb", "select count(*) from fixedOutput").ToString());
		}

		[Fact]
		public void SkinManagerAddsNewSkinWithItsImageAndMainBoardShowsTheChosenSkin()
		{
			// The image is a copy of the default skin under a .png name.
			string image = Path.Combine(Path.GetTempPath(), "sea.png");
			File.Copy(Path.Combine(Application.StartupPath, "skin", "skinDefault.PNG"), image, true);
			using (var skin = new FormSetSkin())
			{
				skin.Show();
				// The new-skin flag and the chosen file are set directly, in place of the new-skin
				// button and its file dialog.
				skin.GetType().GetField("ib_newSkin", Any).SetValue(skin, true);
				skin.GetType().GetField("is_selectedFile", Any).SetValue(skin, image);
				Field<TextBox>(skin, "textBoxSkinTitle").Text = "바다";
				AsUser(() => Click(skin, "pictureBoxSkinSave_Click"));
				// The new skin is then chosen, the status display is turned off, and the setup is
				// saved.
				Field<ComboBox>(skin, "comboBoxSelectedSkin").SelectedItem = "바다";
				Field<CheckBox>(skin, "checkBoxShowStatus").Checked = false;
				AsUser(() => Click(skin, "pictureBoxSetUpSave_Click"));
			}
			string file = Sql("lanrerelSkin.mdb", "select skinFile from skinTable where skinName = '바다'").ToString();
			// The saved row names a .png file that has been copied into the skin folder.
			Assert.EndsWith(".png", file);
			Assert.True(File.Exists(Path.Combine(Application.StartupPath, "skin", file)));
			// 스킨 모드: 메인 현황판 배경이 고른 스킨이고, 현황판 출력을 끄면 현황판 내용은 숨습니다.
			using (FormLanrerelMain main = OpenMain())
			{
				Assert.NotNull(main.iform_accountMain.BackgroundImage);
				Assert.DoesNotContain(main.iform_accountMain.Controls.OfType<Label>(), l => l.Visible);
			}
			// Removes the skin file the save copied.
			File.Delete(Path.Combine(Application.StartupPath, "skin", file));
		}

		// 삭제 and 환경 저장 with no skin chosen, 새 스킨 after a chosen skin (file dialog cancelled) and a new skin under a name
		// already used: no crash, no stray or second row.
		[Fact]
		public void SkinManagerCopesWithNothingChosenAndRefusesANewSkinUnderAUsedName()
		{
			string image = Path.Combine(Path.GetTempPath(), "sea.png");
			File.Copy(Path.Combine(Application.StartupPath, "skin", "skinDefault.PNG"), image, true);
			// A skin named 바다 already exists, with file skin_1.png and increment 1.
			File.Copy(image, Path.Combine(Application.StartupPath, "skin", "skin_1.png"), true);
			Sql("lanrerelSkin.mdb", "insert into skinTable (skinName, skinFile, skinIncrement) values ('바다', 'skin_1.png', 1)");
			try
			{
				using (var skin = new FormSetSkin())
				{
					skin.Show();
					// Deleting with no skin chosen must not fail.
					AsUser(() => Click(skin, "pictureBoxSkinDelete_Click"));
					Field<ComboBox>(skin, "comboBoxSelectedSkin").SelectedIndex = -1;
					AsUser(() => Click(skin, "pictureBoxSetUpSave_Click"));
					// With no skin selected, saving the setup stores startSkin 0.
					Assert.Equal("0", Sql("lanrerelSkin.mdb", "select startSkin from skinSetup").ToString());

					Click(skin, "pictureBoxSkin1_Click");
					// The new-skin file dialog is cancelled through its DialogForm, which is found
					// by type name.
					AsUser(() => Click(skin, "pictureBoxSkinNew_Click"), f => { if (f.GetType().Name == "DialogForm") f.DialogResult = DialogResult.Cancel; });
					Field<TextBox>(skin, "textBoxSkinTitle").Text = "산";
					AsUser(() => Click(skin, "pictureBoxSkinSave_Click"));
					// After the cancel no file is chosen, so saving 산 must add no row.
					Assert.Equal(0, Convert.ToInt32(Sql("lanrerelSkin.mdb", "select count(*) from skinTable where skinName = '산'")));

					Click(skin, "pictureBoxSkin1_Click");
					skin.GetType().GetField("ib_newSkin", Any).SetValue(skin, true);
					skin.GetType().GetField("is_selectedFile", Any).SetValue(skin, image);
					Field<TextBox>(skin, "textBoxSkinTitle").Text = "바다";
					AsUser(() => Click(skin, "pictureBoxSkinSave_Click"));
					// A new skin saved under the existing name must still leave exactly one row
					// with that name.
					Assert.Equal(1, Convert.ToInt32(Sql("lanrerelSkin.mdb", "select count(*) from skinTable where skinName = '바다'")));
				}
			}
			finally
			{
				// Deletes every skin_ file, the one copied in at the start and any the save
				// copied.
				foreach (string file in Directory.GetFiles(Path.Combine(Application.StartupPath, "skin"), "skin_*"))
					File.Delete(file);
			}
		}

		[Fact]
		public void ToolbarManagerSavesSlotNames()
		{
			using (var toolbar = new FormToolbarManager())
			{
				toolbar.Show();
				var dw = Field<Sybase.DataWindow.DataWindowControl>(toolbar, "dw_list");
				dw.SetItemString(1, "tName", "입력");
				AsUser(() => Click(toolbar, "labelSave_Click"));
				// checkSaved reports whether the save of row 1 went through.
				Assert.True(toolbar.checkSaved());
			}
			Assert.Equal("입력", Sql("lanrerelData.mdb", "select tName from toolbarTable where tNo = 1"));
		}

		// The board sums ledger entries by their category's type (income 6, spending 7 are the shipped
		// roots), on the entry date or, after 메인 화면 설정 → 결제일자, on the payment date.
		[Fact]
		public void MainBoardSumsEasyNoteEntriesByCategoryTypeAndFollowsMainStatusType()
		{
			string today = DateTime.Today.ToString("yyyyMMdd"), lastMonth = DateTime.Today.AddMonths(-1).ToString("yyyyMM");
			// A card entry with payType 3, dated last month but paid this month; it counts toward
			// this month only when the board sums by payment date.
			Sql("lanrerelData.mdb", "insert into noteDetail (nodeID, noteMemo, noteDate, noteDateDay, noteValue, payType, payDate, payDateDay, cardID) values (7, '카드', '" + lastMonth + "', '01', 100000, 3, '" + today.Substring(0, 6) + "', '" + today.Substring(6) + "', 1)");
			using (FormLanrerelMain main = OpenMain())
			{
				var note = Field<valteRen.uc_noteInput>(main.iform_easyNote, "uc_noteInput1");
				// Each entry is the category text and the amount joined by =, typed into the input
				// control and saved.
				foreach (string entry in new[] { "[수입] 수입=2500000", "[지출] 지출=39800" })
				{
					Field<ComboBox>(note, "comboBoxTree").SelectedItem = entry.Split('=')[0];
					Field<TextBox>(note, "textBoxMoney").Text = entry.Split('=')[1];
					Click(note, "labelSave_Click");
				}
				var status = Field<Label>(main.iform_accountMain, "labelStatus");
				// By entry date the card entry belongs to last month, so spending is 39,800 alone.
				Assert.Contains("수입 : 2,500,000 원   지출 : 39,800 원", status.Text);

				// Opens 메인 화면 설정 through the main window's handler, and the callback switches to
				// the second status type and applies it.
				AsUser(() => Call(main, "setupItem_Click", new ToolStripMenuItem("메인 화면 설정"), EventArgs.Empty),
					f => { if (f is mideNix.FormSetMainStatus) { Field<RadioButton>(f, "radioButtonMainStatusType2").Checked = true; Click(f, "labelApply_Click"); } });
				// By payment date the card entry joins this month: 39,800 + 100,000 = 139,800.
				Assert.Contains("지출 : 139,800 원", status.Text);
			}
		}

		// A goal added in 목적 자금 관리 is 진행중 and the board shows what it reached: the start amount plus
		// the linked account's balance (or the linked category's sum in the goal's dates); stopped or done goals are not shown.
		[Fact]
		public void MainBoardShowsTheProgressOfGoalsInProgress()
		{
			string today = DateTime.Today.ToString("yyyyMMdd"), end = DateTime.Today.AddYears(1).ToString("yyyyMMdd");
			// A goal account with one type 1 row of 300,000 and one type 2 row of 50,000, both
			// dated today.
			Sql("lanrerelData.mdb", "insert into bankTable (bankName, accountType, bankMemo, bankMoney, bankAccountNumber, bankdate, bankVisible) values ('여행 통장', 0, ' ', 0, ' ', ' ', 1)");
			long bank = Convert.ToInt64(Sql("lanrerelData.mdb", "select max(bankID) from bankTable"));
			Sql("lanrerelData.mdb", "insert into bankDetail (bankID, bankDate, bankDateDay, bankMoney, bankType, bankMemo) values (" + bank + ", '" + today.Substring(0, 6) + "', '" + today.Substring(6) + "', 300000, 1, ' ')");
			Sql("lanrerelData.mdb", "insert into bankDetail (bankID, bankDate, bankDateDay, bankMoney, bankType, bankMemo) values (" + bank + ", '" + today.Substring(0, 6) + "', '" + today.Substring(6) + "', 50000, 2, ' ')");
			// 200,000 under category 6, the category linked to the two seeded goals.
			Sql("lanrerelData.mdb", "insert into noteDetail (nodeID, noteMemo, noteDate, noteDateDay, noteValue, payType, payDate, payDateDay) values (6, ' ', '" + today.Substring(0, 6) + "', '" + today.Substring(6) + "', 200000, 0, '" + today.Substring(0, 6) + "', '" + today.Substring(6) + "')");
			// The goal with status P must be shown, and the one with status D left out.
			Sql("lanrerelData.mdb", "insert into hopePurposeTable (hpName, hpMoney, hpStartMoney, hpBank, hpTree, hpFrom, hpTo, hpStatus, hpMemo) values ('노후 자금', 800000, 0, 0, 6, '" + today + "', '" + end + "', 'P', ' ')");
			Sql("lanrerelData.mdb", "insert into hopePurposeTable (hpName, hpMoney, hpStartMoney, hpBank, hpTree, hpFrom, hpTo, hpStatus, hpMemo) values ('끝난 목표', 800000, 0, 0, 6, '" + today + "', '" + end + "', 'D', ' ')");
			using (FormLanrerelMain main = OpenMain())
			{
				main.openMenu("목적 자금 관리");
				var screen = (mideNix.uc_hopePurpose)main.iform_accountMain.getScreen();
				var list = Field<Sybase.DataWindow.DataWindowControl>(screen, "dw_list");
				// The new goal is linked to the account, so its start of 100,000 plus the balance
				// 300,000 − 50,000 gives 350,000 of 1,000,000, which is 35 %.
				Click(screen, "labelAdd_Click");
				int row = list.RowCount;
				list.SetItemString(row, "hpName", "제주 여행");
				list.SetItemDouble(row, "hpMoney", 1000000);
				list.SetItemDouble(row, "hpStartMoney", 100000);
				list.SetItemDouble(row, "hpbank", bank);
				list.SetItemString(row, "hpTo", end);
				AsUser(() => Click(screen, "labelSave_Click"));
				string board = Field<Label>(main.iform_accountMain, "labelHopePurpose").Text;
				Assert.Contains("제주 여행 : 350,000 / 1,000,000 원 달성 35 %", board);
				// The category goal has reached 200,000 of 800,000, which is 25 %.
				Assert.Contains("노후 자금 : 200,000 / 800,000 원 달성 25 %", board);
				Assert.DoesNotContain("끝난 목표", board);
			}
		}

		// Leaving 대출 관리 (a loan listed) for another menu entry shows that entry.
		[Fact]
		public void LeavingLoanScreenShowsTheNextMenuScreen()
		{
			// A single loan row, so the loan grid's current row is 1 once the screen has loaded.
			Sql("lanrerelLoan.mdb", "insert into loanList (loanName, loanCompany, loanPartnerName, loanPhone, loanOriginal, loanTotal, loanpaytotal, loanstatus, fixed, loandate) values ('전세 대출', '국민은행', ' ', ' ', 5000000, 0, 200000, 1, 'N', '20260101')");
			using (FormLanrerelMain main = OpenMain())
			{
				main.openMenu("대출 관리");
				// Lets the loan screen finish loading before its grid is read.
				Application.DoEvents();
				Assert.Equal(1, Field<Sybase.DataWindow.DataWindowControl>(main.iform_accountMain.getScreen(), "dw_loanList").CurrentRow);
				main.openMenu("대차대조표");
				Assert.IsType<mideNix.uc_balanceSheet>(main.iform_accountMain.getScreen());
			}
		}

		// A menu chosen for a slot in the grid's drop-down (the user's edit, ItemChanged "tmenu") becomes its label.
		[Fact]
		public void ToolbarSlotTakesTheLabelOfTheMenuChosenForIt()
		{
			using (var toolbar = new FormToolbarManager())
			{
				toolbar.Show();
				var dw = Field<Sybase.DataWindow.DataWindowControl>(toolbar, "dw_list");
				var grid = dw.Controls.OfType<DataGridView>().First();
				// The tmenu column is found by name, ignoring case.
				int menu = grid.Columns.Cast<DataGridViewColumn>().First(c => string.Equals(c.Name, "tmenu", StringComparison.OrdinalIgnoreCase)).Index;
				grid.CurrentCell = grid[menu, 0];
				// An edit is begun in row 0 of that column, and the menu name is then passed to
				// the DataWindow's Push for that cell.
				grid.BeginEdit(true); // the user's click into the drop-down cell
				Call(dw, "Push", 0, menu, "공지사항");
				AsUser(() => Click(toolbar, "labelSave_Click"));
			}
			// The slot's tName follows the menu chosen for it.
			Assert.Equal("공지사항", Sql("lanrerelData.mdb", "select tName from toolbarTable where tNo = 1"));
		}

		// Closes the main window with "send to server" on, the FTP folder being `ftp`; returns the messages shown.
		string CloseSendingToServer(string ftp)
		{
			// startFlag 1 and transferToServer 1 set up this close to send data to the FTP folder.
			Sql("lanrerelData.mdb", "update lanrerelSetupTable set startFlag = 1, transferToServer = 1, serverSyncType = 0, updateDate = 'N'");
			Environment.SetEnvironmentVariable("FTPCTRL_ROOT", ftp);
			FormLanrerelMain main = OpenMain();
			string shown = "";
			// closing makes sure the exit dialog is handled only once, even if later ticks still
			// see it.
			bool closing = false;
			try
			{
				AsUser(() => main.Close(), f =>
				{
					// The close is clicked from BeginInvoke so that this tick returns first; if
					// the handler throws, the dialog is closed instead so the test can go on.
					if (f is FormDbOptimize && !closing) { closing = true; f.BeginInvoke((Action)(() => { try { Click(f, "labelClose_Click"); } catch (TargetInvocationException) { f.Close(); } })); }
					else if (f is mideNix.FormShowHelpMemo) f.Close();
				}, read: text => shown += text);
			}
			finally
			{
				Environment.SetEnvironmentVariable("FTPCTRL_ROOT", null);
				// Removes files the close may leave in the program folder.
				File.Delete(Path.Combine(Application.StartupPath, "tester.smv"));
				File.Delete(Path.Combine(Application.StartupPath, "ftpFile.dat"));
			}
			// The window must be gone whatever the upload did.
			Assert.True(main.IsDisposed);
			return shown;
		}

		// Closing with "send to server" on and the FTP folder missing gives the code's own message and closes.
		[Fact]
		public void ServerBackupWithoutFtpFolderSaysTheServerCannotBeReached()
		{
			// The FTP folder is never created here.
			Assert.Contains("FTP 서버에 연결할 수 없습니다", CloseSendingToServer(Path.Combine(keep, "ftp")));
		}

		// The exit upload always sends the 가계부 (ftp1 starts as 'Y' in the fresh yuritftp.mdb).
		[Fact]
		public void ServerBackupSendsTheHouseholdBookToTheFtpFolder()
		{
			string ftp = Path.Combine(keep, "ftp");
			// Created so that the upload has a root folder to write into.
			Directory.CreateDirectory(ftp);
			CloseSendingToServer(ftp);
			// The data database arrives under the user's name.
			Assert.True(File.Exists(Path.Combine(ftp, "home", "mdbftp", "34", "tester_yuritdata.mdb")));
		}

		// 모바일 동기화 with the server unreachable keeps a deleted note's record to send next time, and says it failed.
		[Fact]
		public void MobileSyncWithoutServerKeepsTheDeletionToSendLater()
		{
			// A deleted note's record still marked N, waiting to be sent.
			Sql("lanrerelData.mdb", "insert into deletedNoteID (chk, noteID) values ('N', 77)");
			IWebProxy proxy = WebRequest.DefaultWebProxy;
			// Port 1 on the loopback address is expected to refuse connections, so every request
			// fails.
			WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", 1);
			string shown = "";
			// The private shareServer method runs the mobile sync on its own, and the proxy is put
			// back in finally.
			try { using (var exit = new FormDbOptimize("1234")) AsUser(() => Call(exit, "shareServer"), read: text => shown += text); }
			finally { WebRequest.DefaultWebProxy = proxy; }
			// The record is kept after the failed sync.
			Assert.Equal(1, Convert.ToInt32(Sql("lanrerelData.mdb", "select count(*) from deletedNoteID where noteID = 77")));
			Assert.Contains("동기화가 되지 않았습니다", shown);
		}

		// 모바일 동기화 sends a memo and a category name holding & = + % and Korean text as they are in the ledger.
		[Fact]
		public void MobileSyncSendsMemoAndCategoryNameAsTheyAre()
		{
			Sql("lanrerelData.mdb", "insert into treeTable (treeName, treeMemo, treeIcon, treeType, treeParent, treePath) values ('외식&카페', ' ', 0, '지출', 0, '0')");
			// One note under the newest category, with a memo that uses &, =, + and % along with
			// spaces.
			Sql("lanrerelData.mdb", "insert into noteDetail (nodeID, noteMemo, noteDate, noteDateDay, noteValue, payType) select max(treeID), '점심 & 커피=2+1 50%', '202601', '05', 12000, 0 from treeTable");
			using (var exit = new FormDbOptimize("1234")) AsUser(() => Call(exit, "shareServer"));
			// posts.txt holds the posted fields separated by tabs, and both values must appear
			// exactly as they are stored.
			string posts = File.ReadAllText(Path.Combine(Field<string>(server, "dir"), "posts.txt"));
			Assert.Contains("\tn_memo=점심 & 커피=2+1 50%\t", posts);
			Assert.Contains("\tn_tree=외식&카페\t", posts);
		}

		[Fact]
		public void EasyNoteStillShowsAfterOtherScreens()
		{
			using (FormLanrerelMain main = OpenMain())
			{
				main.openMenu("가계부 입력");
				main.openMenu("대차대조표");
				main.openMenu("가계 재무 현황");
				main.openMenu("가계부 입력");
				Assert.False(main.iform_easyNote.IsDisposed);
				// After three other screens the note form is still alive and back at the front of
				// its parent's controls, at child index 0.
				Assert.Equal(0, main.iform_easyNote.Parent.Controls.GetChildIndex(main.iform_easyNote));
			}
		}

		[Fact]
		public void EasyNoteOffersBankAndCategoryAddedElsewhere()
		{
			using (FormLanrerelMain main = OpenMain())
			{
				var input = Field<valteRen.uc_noteInput>(main.iform_easyNote, "uc_noteInput1");
				// 통장 카드 간편관리에서 통장을 저장하고 닫습니다.
				AsUser(() => main.openMenu("통장 카드 간편관리"), f =>
				{
					// While the mini bank manager is open, a bank is inserted straight into the
					// database.
					if (f is valteRen.FormMiniBankManager) Sql("lanrerelData.mdb", "insert into bankTable (bankName) values ('새통장')");
					if (f is valteRen.FormMiniBankManager || f is valteRen.FormMiniCardManager) f.Close();
				});
				// The pay list must offer the new bank once the managers have closed.
				Assert.Contains("새통장", Field<ComboBox>(input, "comboBoxPay").Items.Cast<string>());
				// 분류 항목 관리 화면에서 지출 분류를 더한 뒤 가계부 입력으로 돌아갑니다.
				main.openMenu("분류 항목 관리");
				Sql("lanrerelData.mdb", "insert into treeTable (treeName, treeMemo, treeIcon, treeType, treeParent, treePath) values ('간식', ' ', 0, '지출', 0, '0')");
				main.openMenu("가계부 입력");
				// Returning to 가계부 입력 must reload the categories, which are listed as [type] name.
				Assert.Contains("[지출] 간식", Field<ComboBox>(input, "comboBoxTree").Items.Cast<string>());
			}
		}

		[Fact]
		public void SyncPanelOpensFromEasyNoteAndSendsTheSignedInUser()
		{
			using (FormLanrerelMain main = OpenMain())
			{
				main.openMenu("가계부 입력");
				// Opens the sync panel from the note input, then its reset button posts to the
				// server.
				Click(Field<valteRen.uc_noteInput>(main.iform_easyNote, "uc_noteInput1"), "labelSync_Click");
				AsUser(() => Click(Field<valteRen.uc_syncManager>(main.iform_easyNote, "uc_syncManager1"), "labelResetPC_Click"));
			}
			// The posted fields carry the signed-in user's ID and password.
			Assert.Contains("tkdydwkdkdlelsmsData=tester\ttkdydwkdkaghsmsData=pw1234", File.ReadAllText(Path.Combine(Field<string>(server, "dir"), "posts.txt")));
		}

		[Fact]
		public void MenuOpensRechargeCardsOnCardScreenAndCashScreensAndFixedExpensesIsNotReady()
		{
			using (FormLanrerelMain main = OpenMain())
			{
				Form opened = null;
				// Each menu entry is clicked through AsUser, and any modal form that opens is
				// recorded in opened and closed.
				Action<string> open = name => AsUser(() => Menu(main, name), f => { if (f.Modal) { opened = f; f.Close(); } });
				open("교통/충전 카드");
				Assert.IsType<mideNix.uc_allProperty>(main.iform_accountMain.getScreen());
				open("현금 흐름");
				Assert.IsType<mideNix.uc_cashFlow>(main.iform_accountMain.getScreen());
				open("월 자산 통계");
				Assert.IsType<mideNix.uc_monthPropertyStas>(main.iform_accountMain.getScreen());
				open("고정 지출 관리");
				// None of the four entries opened a modal form.
				Assert.Null(opened);
			}
		}

		[Fact]
		public void MainBoardLinksListLoansWithWhatIsOwedAndSaveNewSpots()
		{
			// A loan-type account, accountType 2, with a 300,000 type 2 row.
			Sql("lanrerelData.mdb", "insert into bankTable (bankName, bankdate, accountType, bankVisible, bankStatus, bankOrder) values ('전세대출', '20200101', 2, 1, 'Y', 1)");
			Sql("lanrerelData.mdb", "insert into bankDetail (bankID, bankMoney, bankType, bankDate, bankDateDay) select max(bankID), 300000, 2, '202001', '01' from bankTable");
			// A loan list entry; the expected 800000 equals its 1,000,000 loanpaytotal less its
			// 200,000 loanTotal.
			Sql("lanrerelLoan.mdb", "insert into loanList (loanName, loanpaytotal, loanOriginal, loanTotal, loanstatus) values ('학자금', 1000000, 0, 200000, 1)");
			using (FormLanrerelMain main = OpenMain())
			{
				// Clicks the board link with the given text, runs use on the grid of the first
				// FormMiniNoteSpot that opens, closes that form and returns its title; a
				// FormDbOptimize that opens is closed.
				Func<string, Action<DataWindowControl>, string> open = (kind, use) =>
				{
					string title = null;
					LinkLabel link = main.iform_accountMain.Controls.OfType<LinkLabel>().First(l => l.Text == kind);
					AsUser(() => Call(link, "OnClick", EventArgs.Empty), f =>
					{
						// Once title is set, later ticks that still see the same form do not run
						// use again.
						if (!(f is mideNix.FormMiniNoteSpot) || title != null) { if (f is FormDbOptimize) f.Close(); return; }
						title = Field<Label>(f, "labelTitle").Text;
						// use runs from BeginInvoke so the tick returns before the grid is
						// touched, and the form is closed even when use throws.
						f.BeginInvoke((Action)(() => { try { use(Field<DataWindowControl>(f, "dw_list")); } finally { f.Close(); } }));
					});
					return title;
				};
				var loans = new List<string>();
				Assert.Equal("각 대출별 현황 목록", open("대출", list => { for (int r = 1; r <= list.RowCount; r++) loans.Add(list.GetItemString(r, "loanName") + " " + list.GetItemDouble(r, "noteMoney")); }));
				Assert.Equal(new[] { "전세대출 300000", "학자금 800000" }, loans);

				Assert.Equal("현물 목록", open("현물", list =>
				{
					// A new spot row is added, named and valued, then saved.
					Click(list.FindForm(), "labelAdd_Click");
					list.SetItemString(list.RowCount, "bankname", "금반지");
					list.SetItemDouble(list.RowCount, "noteMoney", 500000);
					Click(list.FindForm(), "labelSave_Click");
				}));
				// The spot is stored in spotTable with its value.
				Assert.Equal(500000L, Convert.ToInt64(Sql("lanrerelData.mdb", "select spotMoney from spotTable where spotName = '금반지'")));
				string shown = null;
				// Reopening the list shows the saved spot in row 1.
				open("현물", list => shown = list.GetItemString(1, "bankname"));
				Assert.Equal("금반지", shown);
			}
		}

		[Fact]
		public void MainStatusSetupShowsTheStoredSettleDayAndKeepsIt()
		{
			// A stored settle day of 15 must preselect index 14, which means the day list starts
			// at day 1.
			Sql("lanrerelData.mdb", "update lanrerelSetupTable set settleStartDay = '15'");
			using (FormLanrerelMain main = OpenMain())
			{
				int shown = -1;
				// Clicking set with that selection must leave 15 stored.
				AsUser(() => Menu(main, "메인 화면 설정"), f => { if (f is mideNix.FormSetMainStatus) { shown = Field<ComboBox>(f, "comboBoxDay").SelectedIndex; Click(f, "labelSetStartDay_Click"); } });
				Assert.Equal(14, shown);
			}
			Assert.Equal("15", Sql("lanrerelData.mdb", "select settleStartDay from lanrerelSetupTable").ToString());
		}

		[Fact]
		public void NoteCalendarLetsAPremiumUserEnterANote()
		{
			using (FormLanrerelMain main = OpenMain("P"))
			{
				Form calendar = null, input = null;
				// Message boxes get No; the first calendar form clicks its note input button from
				// BeginInvoke and closes, and the input form that opens is recorded and closed.
				AsUser(() => Menu(main, "가계부 달력"), f =>
				{
					if (f is mideNix.FormNoteInput) { input = f; f.Close(); }
					else if (f is mideNix.FormNoteCalendar && calendar == null) { calendar = f; f.BeginInvoke((Action)(() => { Click(f, "buttonNoteInput_Click"); f.Close(); })); }
				}, "No");
				// The note input opened for a user of class P.
				Assert.NotNull(input);
				input.Dispose();
				calendar.Dispose();
			}
		}
	}
}
