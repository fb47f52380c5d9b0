using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Sybase.DataWindow;
using Xunit;

namespace Tests
{
	// 004 reads lanrerelData.mdb from the program folder: these tests run alone and put the file back afterwards.
	[CollectionDefinition("ValteRen", DisableParallelization = true)]
	public class ValteRenCollection { }

	// 004 valteRen (issue 13): the easy-note panel valteRen.UserControl1 as the main window hosts it, and the mini managers.
	[Collection("ValteRen")]
	public class ValteRenTests : IDisposable
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
		static readonly string db = Path.Combine(Application.StartupPath, "lanrerelData.mdb");
		readonly string saved = Path.GetTempFileName();
		readonly Form window = new Form { Size = new System.Drawing.Size(1250, 620) };
		readonly string today = DateTime.Today.ToString("yyyyMMdd");

		public ValteRenTests() { File.Copy(db, saved, true); }

		public void Dispose()
		{
			window.Dispose();
			File.Copy(saved, db, true);
			File.Delete(saved);
		}

		static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, Any).GetValue(o); }

		static object Call(object o, string name, params object[] args) { return o.GetType().GetMethod(name, Any).Invoke(o, args); }

		static void Click(object o, string handler) { Call(o, handler, null, EventArgs.Empty); }

		// Answers every message box with Yes/OK while `run` runs.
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

		static object Sql(string sql)
		{
			Assembly asm = typeof(valteRen.UserControl1).Assembly;
			var con = Activator.CreateInstance(asm.GetType("System.Data.OleDb.OleDbConnection"), "Data Source=" + db);
			Call(con, "Open");
			try { return Call(Activator.CreateInstance(asm.GetType("System.Data.OleDb.OleDbCommand"), sql, con), "ExecuteScalar"); }
			finally { Call(con, "Close"); }
		}

		static long Id(string sql) { return Convert.ToInt64(Sql(sql)); }

		// The easy-note panel as the main window hosts it (iform_easyNote).
		valteRen.UserControl1 Open()
		{
			var note = new valteRen.UserControl1("tester", "P") { Dock = DockStyle.Fill };
			note.setUserClass("P");
			window.Controls.Add(note);
			window.Show();
			Application.DoEvents();
			return note;
		}

		[Fact]
		public void TreeEntryIsSavedAndShownInFirstStatus()
		{
			long root = Id("select treeID from treeTable where treeName = '지출' and treeParent = 0");
			Sql("update treeTable set treeChild = 1 where treeID = " + root);
			Sql("insert into treeTable (treeName, treeMemo, treeIcon, treeType, treeParent, treePath) values ('식비', ' ', 0, '지출', " + root + ", '0_" + root + "')");
			long food = Id("select max(treeID) from treeTable");
			var note = Open();
			note.setMenuView(2);
			var tree = Field<valteRen.uc_treeInput>(note, "uc_treeInput1");
			var view = Field<TreeView>(tree, "treeView1");
			TreeNode node = view.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "지출");
			node.Expand();
			view.SelectedNode = node.Nodes.Cast<TreeNode>().First(n => n.Text == "식비");
			Application.DoEvents();

			var list = Field<DataWindowControl>(tree, "dw_list");
			Click(tree, "pictureBoxAdd_Click");
			list.SetItemString(1, "noteMemo", "점심");
			list.SetItemDouble(1, "noteValue", 8000);
			AsUser(() => Click(tree, "pictureBoxSave_Click"));

			Assert.Equal(8000L, Id("select noteValue from noteDetail where nodeID = " + food + " and noteMemo = '점심' and noteDate + noteDateDay = '" + today + "'"));
			note.setMenuView(3);
			var status = Field<valteRen.uc_firstStatus>(note, "uc_firstStatus1");
			Assert.Contains("8,000", Field<Label>(status, "labelOutput").Text);
		}
	}
}
