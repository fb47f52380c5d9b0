/*
 * Shows a fixed read-only help text on registering bank accounts and importing statement Excel
 * files. It opens centred on the screen, outside the taskbar, with a vertical scroll bar for
 * overflow.
 */
using System.Drawing;
using System.Windows.Forms;

namespace garreDex
{
	/// <summary>
	/// [은행별 계좌 허용 방법] 안내
	/// </summary>
	public class FormHowToBank : Form
	{
		public FormHowToBank()
		{
			TextBox textBoxHowTo = new TextBox();
			textBoxHowTo.Multiline = true;
			textBoxHowTo.ReadOnly = true;
			textBoxHowTo.ScrollBars = ScrollBars.Vertical;
			textBoxHowTo.Dock = DockStyle.Fill;
			textBoxHowTo.BackColor = Color.White;
			// The name rule in the last sentence matches labelReadExcel_Click, which picks the
			// Excel reader by searching the account name for a bank name.
			textBoxHowTo.Text = "은행별 계좌 허용 방법\r\n\r\n"
				+ "1. [통장 등록] 으로 통장을 등록한 뒤 목록에서 은행을 고르고 계좌 번호, 통장 비밀 번호, 주민등록번호(사업자는 사업자등록번호)를 입력합니다.\r\n"
				+ "2. 국민, 신한, 대구, 외환은행 통장은 인터넷 뱅킹 ID 를, 대구와 외환은행 통장은 인터넷 뱅킹 암호도 입력합니다.\r\n"
				+ "3. 은행 홈페이지에 로그인하여 해당 계좌의 빠른 조회(간편 조회) 서비스를 등록합니다.\r\n"
				+ "4. [저장] 을 누릅니다. 은행을 선택하지 않은 통장의 계좌 정보는 지워집니다.\r\n\r\n"
				+ "은행 홈페이지에서 받은 거래 내역 엑셀 파일은 [은행 거래 가져오기] 의 [엑셀 읽기] 로 불러옵니다. 통장 이름에 은행 이름이 들어 있어야 합니다.";
			this.Controls.Add(textBoxHowTo);
			this.ClientSize = new Size(460, 220);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ShowInTaskbar = false;
			this.Text = "은행별 계좌 허용 방법";
		}
	}
}
