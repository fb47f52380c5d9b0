/*
 * Drives the TeltaRex diary forms through their private fields and handlers. It covers the
 * password check around Main and the month calendar's day, lunar and holiday cells. The local Call
 * also takes a Type, so static methods such as Main can be invoked. AsUser lets a 50 ms timer act
 * on visible windows while a modal call runs. RunMain uses it to enter a password and record every
 * other window from the diary's assembly, plus message boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TeltaRex;
using Xunit;

namespace Tests
{
	public class TeltaRexTests
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

		static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, Any).GetValue(o); }

		static object Call(object o, string name, params object[] args)
		{
			// A Type argument means a static call: the method is looked up on that type and
			// invoked with no target.
			Type t = o as Type ?? o.GetType();
			return t.GetMethod(name, Any).Invoke(o is Type ? null : o, args);
		}

		static void Click(object form, string handler) { Call(form, handler, null, EventArgs.Empty); }

		// Runs `run` while a timer plays the user on every window that is open (modal dialogs, message boxes).
		static void AsUser(Action run, Action<Form> user)
		{
			var timer = new Timer { Interval = 50 };
			// Every visible form is passed to user, message boxes included, so each callback must
			// filter out the windows it does not handle.
			timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) if (f.Visible) user(f); };
			timer.Start();
			try { run(); } finally { timer.Dispose(); }
		}

		// "월 설정": picks year and month in FormSetCalendar and applies.
		static void SetMonth(FormDiaryMain diary, int year, int month)
		{
			AsUser(() => Click(diary, "labelSetCalendar_Click"), f =>
			{
				// Skips the diary itself and any other window on each tick.
				if (!(f is FormSetCalendar)) return;
				Field<NumericUpDown>(f, "numericUpDownYear").Value = year;
				// Months are 1 to 12, and the combo indices are 0 to 11.
				Field<ComboBox>(f, "comboBoxMonth").SelectedIndex = month - 1;
				// PerformClick on OK applies the choice and ends the dialog, so
				// labelSetCalendar_Click returns.
				Field<Button>(f, "buttonOK").PerformClick();
			});
		}

		static string Cell(FormDiaryMain diary, string family, int i)
		{
			// Cell labels are named family plus index (dayTitle0 to dayTitle34 here), counted from
			// the top-left cell. A hidden cell gives null.
			var l = Field<Label>(diary, family + i);
			return l.Visible ? l.Text : null;
		}

		// The stored diary password, written through the Jet replacement compiled into TeltaRex.
		static void SetDiaryPassword(string password)
		{
			Assembly asm = typeof(FormDiaryMain).Assembly;
			var con = Activator.CreateInstance(asm.GetType("System.Data.OleDb.OleDbConnection"),
				"Data Source=" + Application.StartupPath + "\\lanrerelDiary.mdb");
			Call(con, "Open");
			// OleDb binds ? by position; the name passed to AddWithValue is not used for matching.
			var cmd = Activator.CreateInstance(asm.GetType("System.Data.OleDb.OleDbCommand"), "update diarySetUp set diaryPassword = ?", con);
			var parameters = cmd.GetType().GetProperty("Parameters").GetValue(cmd);
			parameters.GetType().GetMethod("AddWithValue").Invoke(parameters, new object[] { "?", password });
			Call(cmd, "ExecuteNonQuery");
			Call(con, "Close");
		}

		static List<string> RunMain(string typed)
		{
			var seen = new List<string>();
			AsUser(() => Call(typeof(FormDiaryMain), "Main"), f =>
			{
				if (f.GetType().Assembly != typeof(FormDiaryMain).Assembly && !(f.GetType().Name == "MessageBoxForm")) return;	// other tests' windows
				// The password dialog gets the typed text and OK, and it is not recorded in seen.
				if (f is FormCheckPassword) { Field<TextBox>(f, "textBoxPassword").Text = typed; Field<Button>(f, "buttonOK").PerformClick(); return; }
				// Each recorded window is closed so that Main can return to RunMain.
				seen.Add(f is FormDiaryMain ? "diary" : f.Text);
				f.Close();
			});
			return seen;
		}

		[Fact]
		public void DiaryPasswordAdmitsTheRightOneAndRefusesAWrongOne()
		{
			SetDiaryPassword("일기1234");
			try
			{
				Assert.Equal(new[] { "diary" }, RunMain("일기1234"));
				// A wrong password brings up only a box captioned 확인, and the diary never opens.
				Assert.Equal(new[] { "확인" }, RunMain("일기123"));
			}
			finally { SetDiaryPassword(" "); }
		}

		[Fact]
		public void MonthCellsShowDaysAndLunarDatesWithHolidays()
		{
			using (var diary = new FormDiaryMain())
			{
				diary.Show();
				SetMonth(diary, 2024, 9);	// 1 September 2024 is a Sunday; 17 September is 추석 (lunar 08/15)
				Assert.Equal("1", Cell(diary, "dayTitle", 0));
				Assert.Equal("30", Cell(diary, "dayTitle", 29));
				// September has 30 days, so cell 30 is hidden.
				Assert.Null(Cell(diary, "dayTitle", 30));
				// Lunar labels stay hidden until checkBoxShowLunar is checked.
				Assert.Null(Cell(diary, "labelLunar", 16));
				Field<CheckBox>(diary, "checkBoxShowLunar").Checked = true;
				Assert.Equal("08/15", Cell(diary, "labelLunar", 16));
				// Cell 16 (the 17th) is coloured red as a holiday; cell 15 stays black.
				Assert.Equal(System.Drawing.Color.Red, Field<Label>(diary, "dayTitle16").ForeColor);
				Assert.Equal(System.Drawing.Color.Black, Field<Label>(diary, "dayTitle15").ForeColor);
				SetMonth(diary, 2023, 4);	// 19 April 2023 is lunar 윤2/29 (leap month), 20 April is 03/01
				Assert.Equal("윤02/29", Cell(diary, "labelLunar", 24));
				Assert.Equal("03/01", Cell(diary, "labelLunar", 25));
			}
		}

		[Fact]
		public void MonthNavigationWrapsAroundTheYear()
		{
			using (var diary = new FormDiaryMain())
			{
				diary.Show();
				SetMonth(diary, 2025, 1);
				// Going back from January gives December of the previous year.
				Click(diary, "labelPrevMonth_Click");
				Assert.Equal("2024/12", Field<Label>(diary, "labelTitleYear").Text + "/" + Field<Label>(diary, "labelTitleMonth").Text);
				Assert.Equal("1", Cell(diary, "dayTitle", 0));	// 1 December 2024: Sunday
				Click(diary, "labelNextMonth_Click");
				Click(diary, "labelNextMonth_Click");
				Assert.Equal("2025/2", Field<Label>(diary, "labelTitleYear").Text + "/" + Field<Label>(diary, "labelTitleMonth").Text);
				Assert.Equal("1", Cell(diary, "dayTitle", 6));	// 1 February 2025: Saturday
				Assert.Equal("28", Cell(diary, "dayTitle", 33));
				// February starts on a Saturday at cell 6, so the 28th falls at 6 + 27 = 33 and
				// cell 34 is hidden.
				Assert.Null(Cell(diary, "dayTitle", 34));
			}
		}
	}
}
