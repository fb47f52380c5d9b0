/*
 * Shows a month grid in which the user picks a date. The form keeps the selected date and the
 * first day of the shown month, and makeCalendar redraws all 42 cells from those two. Clicking a
 * cell selects its date. A double-click, OK or Enter sets ib_apply and closes; Cancel or Escape
 * clears it. The caller reads getApplyChecked(), then getSelectedDateShortForm() in yyyyMMdd.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Lanrerel
{
	/// <summary>
	/// 날짜 선택 달력. 날짜를 누르면 선택, 두 번 누르거나 [확인]을 누르면 적용된다.
	/// 호출하는 쪽은 getApplyChecked()가 참일 때 getSelectedDateShortForm()("yyyyMMdd")을 읽는다.
	/// </summary>
	public class FormCalendar : Form
	{
		private DateTime idt_selected = DateTime.Today;
		/// <summary>
		/// Always the first day of the month on display. Prev, next and day clicks change it and
		/// then redraw.
		/// </summary>
		private DateTime idt_month;
		private bool ib_apply = false;
		private Label labelMonth;
		private Label labelPrev;
		private Label labelNext;
		private Label labelOK;
		private Label labelCancel;
		/// <summary>
		/// 42 cells are six weeks of seven days.
		/// </summary>
		private Label[] ila_day = new Label[42];

		public FormCalendar() : this("C") { }

		/// <param name="storageLocation">"C"(프로그램 폴더) 또는 저장 위치. 달력은 읽지 않는다.</param>
		public FormCalendar(string storageLocation) : this(storageLocation, null) { }

		public FormCalendar(string storageLocation, string yyyyMMdd)
		{
			DateTime ldt;
			// Slashes are removed first, so "yyyy/MM/dd" is also accepted. Null or unparsable
			// input keeps today.
			if (yyyyMMdd != null && DateTime.TryParseExact(yyyyMMdd.Replace("/", "").Trim(), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out ldt))
				idt_selected = ldt;
			idt_month = new DateTime(idt_selected.Year, idt_selected.Month, 1);
			InitializeComponent();
			makeCalendar();
		}

		public bool getApplyChecked()
		{
			return ib_apply;
		}

		public string getSelectedDateShortForm()
		{
			return idt_selected.ToString("yyyyMMdd");
		}

		private void InitializeComponent()
		{
			this.Text = "달력";
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			this.KeyPreview = true;
			this.BackColor = Color.White;
			this.ClientSize = new Size(7 * 32 + 8, 8 * 24 + 40);
			labelPrev = newLabel("◀", 4, 4, 28, labelPrev_Click);
			labelMonth = newLabel("", 36, 4, 7 * 32 - 64, null);
			labelNext = newLabel("▶", 7 * 32 - 24, 4, 28, labelNext_Click);
			string[] las_week = { "일", "월", "화", "수", "목", "금", "토" };
			for (int i = 0; i < 7; i++)
				newLabel(las_week[i], 4 + i * 32, 30, 30, null).ForeColor = i == 0 ? Color.Red : (i == 6 ? Color.Blue : Color.Black);
			for (int i = 0; i < 42; i++)
			{
				ila_day[i] = newLabel("", 4 + (i % 7) * 32, 54 + (i / 7) * 24, 30, day_Click);
				ila_day[i].DoubleClick += new EventHandler(day_DoubleClick);
			}
			labelOK = newLabel("확인", 7 * 32 - 120, 54 + 6 * 24 + 6, 56, labelOK_Click);
			labelCancel = newLabel("취소", 7 * 32 - 60, 54 + 6 * 24 + 6, 56, labelCancel_Click);
			labelOK.BorderStyle = labelCancel.BorderStyle = BorderStyle.FixedSingle;
			this.KeyDown += new KeyEventHandler(FormCalendar_KeyDown);
		}

		/// <summary>
		/// Only labels given a click handler get the hand cursor.
		/// </summary>
		private Label newLabel(string text, int x, int y, int width, EventHandler click)
		{
			Label label = new Label();
			label.Text = text;
			label.Location = new Point(x, y);
			label.Size = new Size(width, 22);
			label.TextAlign = ContentAlignment.MiddleCenter;
			if (click != null)
			{
				label.Cursor = Cursors.Hand;
				label.Click += click;
			}
			this.Controls.Add(label);
			return label;
		}

		/// <summary>
		/// idt_month의 달을 그린다. 칸의 Tag에 그 칸의 날짜를 둔다.
		/// </summary>
		private void makeCalendar()
		{
			labelMonth.Text = idt_month.ToString("yyyy년 MM월");
			// The grid starts on the Sunday on or before the first. If the first is a Wednesday
			// (DayOfWeek 3), it starts three days earlier. At most six leading days plus 31 fit in
			// 42 cells.
			DateTime ldt_day = idt_month.AddDays(-(int)idt_month.DayOfWeek);
			for (int i = 0; i < 42; i++, ldt_day = ldt_day.AddDays(1))
			{
				ila_day[i].Text = ldt_day.Day.ToString();
				ila_day[i].Tag = ldt_day;
				// Days from neighbouring months are silver. Otherwise column 0 (Sunday) is red and
				// column 6 (Saturday) is blue.
				ila_day[i].ForeColor = ldt_day.Month != idt_month.Month ? Color.Silver : (i % 7 == 0 ? Color.Red : (i % 7 == 6 ? Color.Blue : Color.Black));
				// The selected-date colour takes precedence over today's colour when both fall on
				// the same cell.
				ila_day[i].BackColor = ldt_day == idt_selected ? Color.LightSteelBlue : (ldt_day == DateTime.Today ? Color.LightYellow : Color.White);
			}
		}

		private void labelPrev_Click(object sender, EventArgs e)
		{
			idt_month = idt_month.AddMonths(-1);
			makeCalendar();
		}

		private void labelNext_Click(object sender, EventArgs e)
		{
			idt_month = idt_month.AddMonths(1);
			makeCalendar();
		}

		private void day_Click(object sender, EventArgs e)
		{
			// The Tag set by makeCalendar gives the cell's date. Clicking a silver cell moves the
			// view to that cell's month.
			idt_selected = (DateTime)((Label)sender).Tag;
			idt_month = new DateTime(idt_selected.Year, idt_selected.Month, 1);
			makeCalendar();
		}

		private void day_DoubleClick(object sender, EventArgs e)
		{
			// The day is selected before OK runs, so the applied date is the double-clicked one.
			day_Click(sender, e);
			labelOK_Click(sender, e);
		}

		private void labelOK_Click(object sender, EventArgs e)
		{
			ib_apply = true;
			this.Close();
		}

		private void labelCancel_Click(object sender, EventArgs e)
		{
			ib_apply = false;
			this.Close();
		}

		private void FormCalendar_KeyDown(object sender, KeyEventArgs e)
		{
			// Because KeyPreview is on, the form sees these keys whatever control has focus.
			if (e.KeyCode == Keys.Enter) labelOK_Click(sender, e);
			else if (e.KeyCode == Keys.Escape) labelCancel_Click(sender, e);
		}
	}
}
