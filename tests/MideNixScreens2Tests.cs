using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Sybase.DataWindow;
using Xunit;

namespace Tests
{
	// 001 screens, second half (issue 11), each opened inside mideNix.uc_main as the main window does.
	// They read lanrerelData.mdb and lanrerelLoan.mdb from the program folder: each test puts both files back afterwards.
	public class MideNixScreens2Tests : IDisposable
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
		static readonly string[] dbs = { "lanrerelData.mdb", "lanrerelLoan.mdb" };
		readonly Form window = new Form { Size = new System.Drawing.Size(1250, 620) };
		readonly string today = DateTime.Today.ToString("yyyyMMdd");

		public MideNixScreens2Tests() { foreach (string f in dbs) File.Copy(Db(f), Db(f) + ".m001c", true); }

		public void Dispose()
		{
			window.Dispose();
			foreach (string f in dbs) { File.Copy(Db(f) + ".m001c", Db(f), true); File.Delete(Db(f) + ".m001c"); }
		}

		static string Db(string file) { return Path.Combine(Application.StartupPath, file); }

		static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, Any).GetValue(o); }

		static object Call(object o, string name, params object[] args) { return o.GetType().GetMethod(name, Any).Invoke(o, args); }

		static void Click(object o, string handler) { Call(o, handler, null, EventArgs.Empty); }

		// The screen as the main window shows it: a direct child of uc_main.
		T Open<T>(T screen) where T : Control
		{
			var main = new mideNix.uc_main("tester") { Dock = DockStyle.Fill };
			window.Controls.Add(main);
			window.Show();
			main.showScreen(screen);
			Application.DoEvents();
			return screen;
		}

		// Runs `run` while a timer answers every message box with OK/Yes.
		static void AsUser(Action run)
		{
			var timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToArray())
				{
					var buttons = f.Controls.OfType<Button>().ToList();
					(buttons.FirstOrDefault(b => b.Text == "OK" || b.Text == "Yes") ?? buttons[0]).PerformClick();
				}
			};
			timer.Start();
			try { run(); } finally { timer.Dispose(); }
		}

		static object Sql(string sql, string file = "lanrerelData.mdb")
		{
			Assembly asm = typeof(mideNix.uc_main).Assembly;
			var con = Activator.CreateInstance(asm.GetType("System.Data.OleDb.OleDbConnection"), "Data Source=" + Db(file));
			Call(con, "Open");
			try { return Call(Activator.CreateInstance(asm.GetType("System.Data.OleDb.OleDbCommand"), sql, con), "ExecuteScalar"); }
			finally { Call(con, "Close"); }
		}

		static long Id(string sql, string file = "lanrerelData.mdb") { return Convert.ToInt64(Sql(sql, file)); }


		// A user's edit of one cell, through the grid's own edit path (ItemChanged is raised).
		static void Edit(DataWindowControl dw, int row, string column, object text)
		{
			var grid = dw.Controls.OfType<DataGridView>().First();
			Call(dw, "Push", row - 1, grid.Columns.Cast<DataGridViewColumn>().First(c => string.Equals(c.Name, column, StringComparison.OrdinalIgnoreCase)).Index, text.ToString());
		}

		// A category under 수입 or 지출; returns its treeID.
		static long Category(string name, string type)
		{
			long root = Id("select treeID from treeTable where treeName = '" + type + "' and treeParent = 0");
			Sql("insert into treeTable (treeName, treeType, treeParent, treePath, treeMemo, treeIcon) values ('" + name + "', '" + type + "', " + root + ", '0_" + root + "', ' ', 0)");
			Sql("update treeTable set treeChild = treeChild + 1 where treeID = " + root);
			return Id("select max(treeID) from treeTable");
		}

		// A cash ledger entry.
		static void Note(long node, int money, string date)
		{
			Sql("insert into noteDetail (nodeID, noteValue, noteDate, noteDateDay, payType, noteMemo, acquaintance, payDate, payDateDay) values (" + node + ", " + money + ", '" + date.Substring(0, 6) + "', '" + date.Substring(6) + "', 0, ' ', ' ', '" + date.Substring(0, 6) + "', '" + date.Substring(6) + "')");
		}

		[Fact]
		public void LoanSavedWithRepaymentShowsInStatus()
		{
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
			AsUser(() => Click(screen, "labelSave_Click"));
			long loan = Id("select loanID from loanList where loanName = '전세 대출' and loanOriginal = 10000000", "lanrerelLoan.mdb");
			Assert.Equal(1, list.RowCount);

			Click(screen, "labelLoanDetailAdd_Click");
			Edit(detail, 1, "detailDate", today);
			Edit(detail, 1, "payType", 0);
			Edit(detail, 1, "detailmoney", 300000);
			AsUser(() => Click(screen, "labelLoanDetailSave_Click"));
			Assert.Equal(300000L, Id("select sum(noteValue) from noteDetail where loanID = " + loan + " and nodeID = " + tree));
			Assert.Equal("300,000", Field<Label>(screen, "labelTotalLoan").Text);
		}

		[Fact]
		public void Smoke()
		{
			AsUser(() =>
			{
				foreach (var s in new Control[] { new mideNix.uc_fund(), new mideNix.uc_hopePurpose(), new mideNix.uc_incomeOutputCompare(), new mideNix.uc_insure(), new mideNix.uc_loan(), new mideNix.uc_monthPropertyStas(), new mideNix.uc_moveNode(), new mideNix.uc_nodeManager(), new mideNix.uc_noteAnalysys(), new mideNix.uc_propertyAll(), new mideNix.uc_pureIncomeMonthly(), new mideNix.uc_stastics(), new mideNix.uc_totalProperty(), new mideNix.uc_openNote() })
				{
					Console.WriteLine("open " + s.GetType().Name);
					Open(s);
				}
			});
		}
	}
}
