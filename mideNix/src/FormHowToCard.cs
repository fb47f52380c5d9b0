/*
 * Help window that fills a fixed tool window with a read-only, scrollable text box. The text lists
 * the steps for importing a card company's downloaded usage file and saving the chosen lines to
 * the account book.
 */
using System.Drawing;
using System.Windows.Forms;

namespace mideNix
{
	/// <summary>
	/// [카드 내역 자동 등록] 사용 방법 안내
	/// </summary>
	public class FormHowToCard : Form
	{
		public FormHowToCard()
		{
			TextBox textBoxHowTo = new TextBox();
			textBoxHowTo.Multiline = true;
			textBoxHowTo.ReadOnly = true;
			textBoxHowTo.ScrollBars = ScrollBars.Vertical;
			textBoxHowTo.Dock = DockStyle.Fill;
			textBoxHowTo.BackColor = Color.White;
			// Lines are broken with \r\n because a multiline TextBox starts a new line only on
			// that pair.
			textBoxHowTo.Text = "카드 내역 자동 등록 방법\r\n\r\n"
				+ "1. 카드사 홈페이지에서 이용 내역(승인 내역 또는 청구서)을 엑셀(xls), csv 또는 html 파일로 내려받습니다.\r\n"
				+ "2. [카드] 목록에서 내역을 가져올 카드를 고르고 [카드 내역 가져오기]를 눌러 내려받은 파일을 선택합니다.\r\n"
				+ "3. 이미 가져온 내역을 빼려면 [이미 가져온 엑셀 중복 제거]를 선택합니다.\r\n"
				+ "4. 목록의 각 줄에 항목, 거래처, 상세설명과 결제일을 지정합니다. 여러 줄을 선택해 한 번에 [적 용]할 수 있습니다.\r\n"
				+ "5. 등록할 줄을 선택하고 [저장]을 누르면 가계부에 기록됩니다. 할부 내역은 달마다 나뉘어 기록됩니다.";
			this.Controls.Add(textBoxHowTo);
			this.ClientSize = new Size(460, 220);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ShowInTaskbar = false;
			this.Text = "카드 내역 자동 등록 방법";
		}
	}
}
