/*
 * Shows a numbered help message with an option to stop showing it again. Help numbers marked
 * "don't show again" are kept one per line in a text file in the program folder. getRead() checks
 * that file, so a caller can skip ShowDialog(). The close label appends the number when the box is
 * ticked. The mini variant builds the same form and scales it down.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace mideNix
{
	/// <summary>
	/// 도움말 메모. 호출하는 쪽은 getRead()가 참일 때만 ShowDialog()한다.
	/// [다시 보지 않기]를 고른 도움말 번호는 프로그램 폴더의 helpMemo.txt에 남는다.
	/// </summary>
	public class FormShowHelpMemo : Form
	{
		private int ii_helpNo;
		private Label labelMemo;
		private CheckBox checkBoxNoMore;
		private Label labelClose;
		/// <summary>
		/// One static path is shared by every instance, so all help numbers go into the same file.
		/// </summary>
		private static string is_file = Path.Combine(Application.StartupPath, "helpMemo.txt");

		public FormShowHelpMemo(int helpNo)
		{
			ii_helpNo = helpNo;
			InitializeComponent();
			labelMemo.Text = getMemo(helpNo);
		}

		private void InitializeComponent()
		{
			labelMemo = new Label();
			checkBoxNoMore = new CheckBox();
			labelClose = new Label();
			this.SuspendLayout();
			labelMemo.Location = new Point(12, 12);
			labelMemo.Size = new Size(376, 120);
			checkBoxNoMore.Location = new Point(12, 140);
			checkBoxNoMore.Size = new Size(200, 22);
			checkBoxNoMore.Text = "다시 보지 않기";
			labelClose.Location = new Point(318, 140);
			labelClose.Size = new Size(70, 22);
			labelClose.Text = "닫기";
			labelClose.TextAlign = ContentAlignment.MiddleCenter;
			labelClose.BorderStyle = BorderStyle.FixedSingle;
			labelClose.Cursor = Cursors.Hand;
			labelClose.Click += new EventHandler(labelClose_Click);
			this.Controls.AddRange(new Control[] { labelMemo, checkBoxNoMore, labelClose });
			this.BackColor = Color.White;
			this.ClientSize = new Size(400, 172);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ShowInTaskbar = false;
			this.Text = "도움말";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// 이 도움말을 보여줄지 (다시 보지 않기를 고르지 않았으면 참)
		/// </summary>
		public bool getRead()
		{
			// The file is read again on every call and each line is compared as text with the
			// number. A missing file means every help is shown.
			return Array.IndexOf(readNoMore(), ii_helpNo.ToString()) < 0;
		}

		private static string[] readNoMore()
		{
			return File.Exists(is_file) ? File.ReadAllLines(is_file) : new string[0];
		}

		private void labelClose_Click(object sender, EventArgs e)
		{
			if (checkBoxNoMore.Checked && getRead())
				File.AppendAllText(is_file, ii_helpNo.ToString() + Environment.NewLine);
			this.Close();
		}

		private static string getMemo(int helpNo)
		{
			// Numbers without a case fall through to a generic "도움말 n" text. Cases 10 and 26 share
			// one message.
			switch (helpNo)
			{
				case 1: return "통장을 추가합니다.\r\n\r\n목록에 새 줄이 생기면 통장 이름, 종류, 시작일과 시작 잔액을 입력하고 [저장]을 눌러주십시오.";
				case 2: return "신용/체크 카드를 추가합니다.\r\n\r\n카드 이름, 카드사, 결제일과 결제 통장을 입력하고 [저장]을 눌러주십시오.";
				case 12: return "충전 카드(교통 카드 등)를 추가합니다.\r\n\r\n카드 이름과 시작 잔액을 입력하고 [저장]을 누른 뒤 [충전 관리]에서 충전 내역을 입력하십시오.";
				case 14: return "현금 서비스를 입력합니다.\r\n\r\n카드와 금액, 받은 방법(현금 또는 통장 입금)과 수수료를 입력하십시오. 수수료는 선택한 항목으로 기록됩니다.";
				case 18: return "인터넷 뱅킹 내역을 가져올 통장을 등록합니다.\r\n\r\n은행, 계좌번호와 인터넷 뱅킹 아이디를 입력하고 [저장]을 눌러주십시오.";
				case 22: return "적금 통장은 매달 넣는 금액을 [통장 입출금]으로 입력하면 잔액에 더해집니다.";
				case 10: case 26: return "종료할 때 자료 파일을 정리(최적화)하고 지정한 위치에 백업합니다.";
				case 11: return "백업 파일을 골라 [복원]을 누르면 현재 자료가 백업 시점의 자료로 바뀝니다. 복원 전에 현재 자료를 백업해두십시오.";
				case 19: return "자료 파일을 서버에 백업합니다. 전송이 끝날 때까지 프로그램을 끄지 마십시오.";
				case 25: return "USB 를 연결한 뒤 종료하면 자료 파일이 USB 에 자동 백업됩니다.";
				case 27: return "모바일 동기화를 고르면 종료할 때 변경된 자료를 서버와 동기화합니다.";
			}
			return "도움말 " + helpNo.ToString();
		}
	}

	/// <summary>
	/// 짧은 도움말용 작은 창. 동작은 FormShowHelpMemo와 같다.
	/// </summary>
	public class FormShowHelpMemoMini : FormShowHelpMemo
	{
		public FormShowHelpMemoMini(int helpNo) : base(helpNo)
		{
			// Scaling by 0.8 after the base constructor has built the form shrinks the form and
			// its controls' sizes and positions together.
			this.Scale(new SizeF(0.8f, 0.8f));
		}
	}
}
