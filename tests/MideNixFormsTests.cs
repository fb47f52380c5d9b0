using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
	// The 001 forms and shared dialogs (issues 7 and 12), driven the way their callers drive them.
	public class MideNixFormsTests
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

		static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, Any).GetValue(o); }

		static object Call(object o, string name, params object[] args) { return o.GetType().GetMethod(name, Any).Invoke(o, args); }

		static void Click(object form, string handler) { Call(form, handler, null, EventArgs.Empty); }

		// Runs `run` while a timer plays the user on every open window (modal dialogs, message boxes).
		static void AsUser(Action run, Action<Form> user)
		{
			var timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) if (f.Visible) user(f); };
			timer.Start();
			try { run(); } finally { timer.Dispose(); }
		}

		// Answers a message box with `answer` (or its only button); closes help memos.
		static bool Answer(Form f, DialogResult answer)
		{
			if (f is mideNix.FormShowHelpMemo) { f.Close(); return true; }
			if (f.GetType().Name != "MessageBoxForm") return false;
			var buttons = f.Controls.OfType<Button>().ToList();
			(buttons.FirstOrDefault(b => b.Text == answer.ToString()) ?? buttons[0]).PerformClick();
			return true;
		}

		// A fresh copy of lanrerelData.mdb in its own folder, with the given rows added (Jet replacement in mideNix).
		static string Db(params string[] sql)
		{
			string dir = Path.Combine(Path.GetTempPath(), "m001a" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			File.Copy(Path.Combine(Application.StartupPath, "lanrerelData.mdb"), Path.Combine(dir, "lanrerelData.mdb"));
			foreach (string s in sql) Scalar(dir, s);
			return dir;
		}

		static object Scalar(string dir, string sql)
		{
			Assembly asm = typeof(mideNix.FormBankMove).Assembly;
			var con = Activator.CreateInstance(asm.GetType("System.Data.OleDb.OleDbConnection"), "Data Source=" + dir + "\\lanrerelData.mdb");
			Call(con, "Open");
			try { return Call(Activator.CreateInstance(asm.GetType("System.Data.OleDb.OleDbCommand"), sql, con), "ExecuteScalar"); }
			finally { Call(con, "Close"); }
		}

		[Fact]
		public void CalendarDayComesBackToFixedDayAsShortDate()
		{
			DateTime next = DateTime.Today.AddMonths(1);
			using (var form = new mideNix.FormSetFixedDay("C"))
			{
				AsUser(() => Click(form, "pictureBoxDay_Click"), f =>
				{
					if (!(f is Lanrerel.FormCalendar)) return;
					Click(f, "labelNext_Click");
					var day = f.Controls.OfType<Label>().First(l => l.Tag is DateTime && (DateTime)l.Tag == new DateTime(next.Year, next.Month, 15));
					Call(f, "day_DoubleClick", day, EventArgs.Empty);
				});
				Assert.Equal(next.ToString("yyyy/MM/") + "15", Field<Label>(form, "labelToday").Text);
			}
		}

		[Fact]
		public void WithdrawalTakesFeeCategoryPickedInItemTree()
		{
			string dir = Db("insert into bankTable (bankName, bankVisible, bankOrder) values ('급여통장', 1, 1)");
			long spending = Convert.ToInt64(Scalar(Application.StartupPath, "select treeID from treeTable where treeName = '지출'"));
			using (var form = new mideNix.FormBankOutput(dir))
			{
				form.Show();
				AsUser(() => Call(form, "textBoxTree_MouseDown", null, null), f =>
				{
					if (!(f is mideNix.FormItemTree)) return;
					var tree = Field<TreeView>(f, "treeView1");
					tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "지출");
				});
				Field<ComboBox>(form, "comboBox1").SelectedIndex = 0;
				Field<TextBox>(form, "textBoxCashMoney").Text = "50,000";
				Field<TextBox>(form, "textBoxPayMoney").Text = "1,000";
				AsUser(() => Click(form, "labelOK_Click"), f => Answer(f, DialogResult.Yes));
				Assert.Equal(spending, (long)form.getTreeID());
				Assert.Equal(1, form.getBankID());
				Assert.Equal(50000, form.getCashMoney());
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
				Click(form, "label3_Click");
				Assert.Equal(new[] { 1, 2, 300000, 500, 7 }, new[] { form.getSelectedOutputBank(), form.getSelectedInputBank(), form.getMoney(), form.getCheckMoney(), form.getTreeID() });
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
				AsUser(() => Click(form, "labelOK_Click"), f => Answer(f, DialogResult.No));
				Assert.False(form.checkSave());
				AsUser(() => Click(form, "labelOK_Click"), f => Answer(f, DialogResult.Yes));
				Assert.True(form.checkSave());
				Assert.Equal(new[] { 1, 200000, 3000, 7 }, new[] { form.getCardID(), form.getCardCashMoney(), form.getCarCashPayMoneyI(), form.getTreeID() });
			}
		}
	}
}
