/*
 * Runs the household ledger: Main logs in, then the constructor builds the dashboard, the menus, a
 * toolbar read from the database, the idle-lock timer and the skin. Menu and toolbar clicks pass a
 * menu name to openMenu, which looks up a factory in menuTable and hands the result to showObject.
 * showObject chooses by type: a string opens a web page, a Form is shown modally and the dashboard
 * is refreshed afterwards, and a new Control is docked into uc_main. Settings are read from
 * lanrerelSetupTable through the shared connection, which every method opens and closes itself.
 * Closing is cancelled unless FormDbOptimize returns CloseOKOK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Data.OleDb;

namespace Lanrerel
{
	/// <summary>
	/// 유리트 가계부 메인 창: 메뉴와 툴바(toolbarTable)로 화면을 mideNix.uc_main 안에 열고,
	/// 대화상자를 띄우며, 종료는 FormDbOptimize 를 거칩니다.
	/// </summary>
	public partial class FormLanrerelMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Static so that getUserID and the static menuTable and setupTable lambdas can read it
		/// without an instance. It keeps "_offline_" when the constructor receives a blank ID.
		/// </summary>
		private static string is_userID = "_offline_";
		private string is_userPW = "";
		private string is_userNumber = "";
		private string is_userClass = "";
		private string is_code = "";
		/// <summary>
		/// True brings the main dashboard to the front at start-up, false the easy-input screen;
		/// makeEasyNote reads this flag.
		/// </summary>
		private bool ib_runType = true;
		/// <summary>
		/// Set while the lock panel covers the window. timerLock_Tick stops counting while it is
		/// true.
		/// </summary>
		private bool ib_lock = false;
		/// <summary>
		/// Number of consecutive one-minute ticks in which the mouse stayed still and this form
		/// stayed active.
		/// </summary>
		private int ii_idleMinute = 0;
		/// <summary>
		/// Mouse position seen at the previous tick. A differing position counts as activity.
		/// </summary>
		private Point ipt_lastMouse;

		public mideNix.uc_main iform_accountMain;
		private MenuStrip menuStrip1;
		private ToolStrip toolStrip1;
		private Panel panelBody;
		private Panel panelLock;
		private TextBox textBoxUnlock;
		/// <summary>
		/// Its Tag holds the lock time in minutes as a boxed int, written by setTimer and read on
		/// each tick.
		/// </summary>
		private Timer timerLock;
		/// <summary>
		/// Shared by loadToolbar, readSetup and the close handler. Each one opens it when needed
		/// and closes it before returning, so nothing holds it open between calls.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;

		/// <summary> FormToolbarManager 의 메뉴 목록 그대로의 메뉴 이름들. </summary>
		public static readonly string[] menuNames = {
			"가계부 입력", "가계 재무 현황", "가계부 검색", "가계부 결산", "가계부 분석", "가계부 통계", "거래처 관리", "거래처별 분석",
			"거래처별 현황", "건의사항", "고정 지출 관리", "공개 가계부", "공지사항", "교통/충전 카드", "년 수입 지출 통계", "대차대조표",
			"대출 관리", "모든 내용 검색", "목적 자금 관리", "보험 관리", "분류 항목 관리", "분류 항목간 자료 이동", "분류 항목별 비교",
			"신용 카드 결제금", "신용/체크/직불 카드", "생활 정보", "스킨 공유실", "이번 년도 검색", "이번 결산월 검색", "오늘 가계부 검색",
			"예금/적금", "예산 관리", "예산 지출 비교", "엑셀 파일 가져오기", "은행 거래 가져오기", "우리 사는 이야기", "obsatec 경험담",
			"obsatec 앨범", "obsatec 장터", "예산 수입 통계", "월 수입 지출 통계", "월 순이익 통계", "자주 묻는 질문", "질문과 답변",
			"전체 자산 현황", "출석부", "카드 거래 가져오기", "카드 지출 분석", "커뮤니티 홈", "통장 카드 간편관리", "펀드/주식 수익율 관리",
			"펀드 통장 관리", "환경 가계부", "현금 잔액 맞추기", "희망 목표", "휴대 전화 문자 보고", "현금 통계" };

		/// <summary>
		/// Every web-page entry in menuTable returns this same address, and showObject opens it
		/// with iexplore.
		/// </summary>
		private const string homePage = "http://www.homeledger.example";

		/// <summary>
		/// 메뉴 이름 -> 여는 것. Control 은 uc_main 안의 화면, Form 은 대화상자, string 은 웹 주소(FormLogin 처럼 iexplore 로 엽니다).
		/// 화면 하나를 더하려면 한 줄: { "가계부 분석", m => new mideNix.uc_noteAnalysys() },
		/// 화면을 띄운 뒤 자료를 읽게 하려면 { "대차대조표", m => m.screen(new mideNix.uc_balanceSheet(), s => s.readData()) },
		/// 표에 없는 메뉴는 "준비중" 으로 알립니다.
		/// </summary>
		public static readonly Dictionary<string, Func<FormLanrerelMain, object>> menuTable = new Dictionary<string, Func<FormLanrerelMain, object>> {
			{ "가계 재무 현황", m => new mideNix.uc_totalProperty() },
			{ "가계부 결산", m => m.screen(new mideNix.uc_openNote(), s => s.queryDW(false)) },
			{ "가계부 분석", m => new mideNix.uc_noteAnalysys() },
			{ "가계부 통계", m => new mideNix.uc_stastics() },
			{ "거래처 관리", m => m.screen(new mideNix.uc_acquaintanceManager(), s => s.loadList()) },
			{ "거래처별 분석", m => m.screen(new mideNix.uc_acquaintanceAnalysis(), s => s.loadList()) },
			{ "거래처별 현황", m => m.screen(new mideNix.uc_acquaintanceStatus(), s => s.loadList()) },
			{ "대차대조표", m => m.screen(new mideNix.uc_balanceSheet(), s => s.readData()) },
			{ "예산 지출 비교", m => m.screen(new mideNix.uc_budgetCompare(), s => { s.setData(1); s.setStartDay(); s.readData(); }) },
			{ "카드 지출 분석", m => m.screen(new mideNix.uc_cardAnalysis(), s => s.readData()) },
			{ "신용 카드 결제금", m => m.screen(new mideNix.uc_cardPay(), s => s.readDw()) },
			{ "현금 통계", m => m.screen(new mideNix.uc_cashStas(), s => s.readData()) },
			{ "현금 흐름", m => m.screen(new mideNix.uc_cashFlow(), s => s.readData()) },
			{ "월 자산 통계", m => new mideNix.uc_monthPropertyStas() },
			{ "년 수입 지출 통계", m => m.screen(new mideNix.uc_incomeOutputCompare(), s => { s.setDate(1); s.readData(); }) },
			{ "월 수입 지출 통계", m => m.screen(new mideNix.uc_incomeOutputCompare(), s => { s.setDate(0); s.readData(); }) },
			{ "월 순이익 통계", m => m.screen(new mideNix.uc_pureIncomeMonthly(), s => { s.setMonth(m.iform_accountMain.getSettleDayFrom()); s.readData(); }) },
			{ "대출 관리", m => new mideNix.uc_loan() },
			{ "목적 자금 관리", m => m.screen(new mideNix.uc_hopePurpose(), s => s.loadBankList()) },
			{ "보험 관리", m => m.screen(new mideNix.uc_insure(), s => { s.loadBankList(); s.loadCardList(); s.readInsureList(); }) },
			{ "분류 항목 관리", m => m.screen(new mideNix.uc_nodeManager(), s => s.loadListView()) },
			{ "분류 항목간 자료 이동", m => new mideNix.uc_moveNode() },
			{ "전체 자산 현황", m => m.screen(new mideNix.uc_propertyAll(), s => s.readData()) },
			{ "펀드/주식 수익율 관리", m => m.screen(new mideNix.uc_fund(), s => s.readFundList()) },
			{ "예금/적금", m => m.screen(new mideNix.uc_allProperty(), s => s.readDw()) },
			{ "신용/체크/직불 카드", m => m.screen(new mideNix.uc_allProperty(), s => s.readDw()) },
			{ "예산 수입 통계", m => m.screen(new mideNix.uc_budgetCompare(), s => { s.setData(0); s.setStartDay(); s.readData(); }) },
			{ "희망 목표", m => m.screen(new mideNix.uc_hopePurpose(), s => s.loadBankList()) },
			{ "펀드 통장 관리", m => m.screen(new mideNix.uc_fund(), s => s.readFundList()) },
			{ "교통/충전 카드", m => menuTable["신용/체크/직불 카드"](m) },
			{ "예산 관리", m => new mideNix.FormAutoBudget(DateTime.Now.Year, DateTime.Now.Month, m.iform_accountMain.getSettleDayFrom()) },
			{ "오늘 가계부 검색", m => new mideNix.FormMiniNoteToday("C", m.iform_accountMain.getNowDay(), is_userID) },
			{ "이번 결산월 검색", m => new mideNix.FormMiniNote("C", "전체", 0, m.iform_accountMain.getSettleDayFrom(), m.iform_accountMain.getSettleDayTo()) },
			{ "이번 년도 검색", m => new mideNix.FormMiniNote("C", "전체", 0, DateTime.Now.Year + "0101", DateTime.Now.Year + "1231") },
			{ "가계부 검색", m => new mideNix.FormMiniNote("C", "전체", 0, "00000000", "99999999") },
			{ "모든 내용 검색", m => new mideNix.FormMiniNote("C", "전체", 0, "00000000", "99999999") },
			{ "카드 거래 가져오기", m => m.screen(new mideNix.uc_autoCard(), s => { s.loadCardData(); s.makeUCmainStatus += delegate { m.iform_accountMain.setStatus(); }; }) },
			{ "현금 잔액 맞추기", m => new mideNix.FormSetCash("0") },
			{ "엑셀 파일 가져오기", m => { OpenFileDialog lw_file = new OpenFileDialog(); return lw_file.ShowDialog(m) == DialogResult.OK ? new mideNix.FormGetFromExcel(lw_file.FileName) : null; } },
			{ "통장 카드 간편관리", m => { new valteRen.FormMiniBankManager().ShowDialog(m); return new valteRen.FormMiniCardManager(); } },
			{ "은행 거래 가져오기", m => m.screen(new garreDex.uc_main(), s => s.makeUCmainStatus += delegate { m.iform_accountMain.setStatus(); }) },
			{ "건의사항", m => homePage }, { "공개 가계부", m => homePage }, { "공지사항", m => homePage },
			{ "생활 정보", m => homePage }, { "스킨 공유실", m => homePage }, { "우리 사는 이야기", m => homePage },
			{ "obsatec 경험담", m => homePage }, { "obsatec 앨범", m => homePage }, { "obsatec 장터", m => homePage },
			{ "자주 묻는 질문", m => homePage }, { "질문과 답변", m => homePage }, { "출석부", m => homePage },
			{ "커뮤니티 홈", m => homePage },
		};

		/// <summary> 설정 메뉴의 대화상자들. </summary>
		public static readonly Dictionary<string, Func<FormLanrerelMain, object>> setupTable = new Dictionary<string, Func<FormLanrerelMain, object>> {
			{ "스킨 설정", m => new FormSetSkin() },
			{ "툴바 설정", m => new FormToolbarManager() },
			{ "계산기", m => new FormCalculator() },
			{ "자료 복원", m => new FormDataRestore(is_userID, m.is_userPW) },
			{ "유리트 정보", m => new FormLanrerelVersion() },
			{ "가계부 달력", m => new mideNix.FormNoteCalendar(m.is_userClass) },
			{ "메인 화면 설정", m => { mideNix.FormSetMainStatus lw_sub = new mideNix.FormSetMainStatus(); string ls_day = m.readSetup("settleStartDay"); lw_sub.setSettleDay(ls_day == "말" ? 32 : Convert.ToInt32(ls_day)); return lw_sub; } },
		};

		public FormLanrerelMain(string as_userID, string as_userPW, string as_userNumber, string as_userClass, string as_code, bool ab_runType)
		{
			// A blank or whitespace-only ID keeps the static default. Calling Trim on a null ID
			// throws before any field is set.
			if ( as_userID.Trim() != "" ) is_userID = as_userID;
			is_userPW = as_userPW;
			is_userNumber = as_userNumber;
			is_userClass = as_userClass;
			is_code = as_code;
			ib_runType = ab_runType;

			// The data file path is built from Application.StartupPath, so the connection works
			// from any working directory. setSkin builds its skin connection by swapping the file
			// name inside this string.
			this.oleDbConnection1 = new OleDbConnection("Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + Application.StartupPath + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1");
			// 종료시 하드 디스크 백업(FormDbOptimize)과 자료 복원(FormDataRestore)이 쓰는 폴더
			Directory.CreateDirectory(Path.Combine(Application.StartupPath, "BackUp"));
			// The order matters. InitializeComponent passes is_userID to uc_main and creates
			// panelBody, toolStrip1 and timerLock, and the four calls after it use those controls.
			// makeEasyNote also needs iform_accountMain to exist before it can bring one of the
			// two screens to the front.
			InitializeComponent();
			makeEasyNote();
			loadToolbar();
			setTimer();
			setSkin();
		}

		/// <summary>
		/// Builds every control in code. The five spot links get Tags 6 to 10; for example the
		/// third link, 대출, has Tag 8 and sits at x = 20 + 2·64 = 148. Each click handler reads the
		/// number back from its sender's Tag because a for loop shares i across all its delegates.
		/// The 57 menu names are split into submenus of 15 starting at 0, 15, 30 and 45. Math.Min
		/// clamps the last title's end index from 59 to 56, so that group holds 12 items. Adding
		/// panelBody first and the menu strip last makes the menu dock at the very top, the toolbar
		/// below it, and the body fill the rest.
		/// </summary>
		private void InitializeComponent()
		{
			this.Text = "유리트 가계부";
			this.ClientSize = new Size(1187, 610);
			this.StartPosition = FormStartPosition.CenterScreen;

			this.panelBody = new Panel();
			this.panelBody.Dock = DockStyle.Fill;
			this.iform_accountMain = new mideNix.uc_main(is_userID);
			this.iform_accountMain.Dock = DockStyle.Fill;
			this.iform_accountMain.propertySetting += new EventHandler(this.iform_accountMain_propertySetting);
			this.iform_accountMain.BackgroundImageLayout = ImageLayout.Stretch;
			this.panelBody.Controls.Add(this.iform_accountMain);
			// 메인 현황판의 자산 종류별 잔액 목록 (FormMiniNoteSpot 6 예금, 7 적금, 8 대출, 9 현물, 10 펀드/주식)
			string[] ls_spot = { "예금", "적금", "대출", "현물", "펀드/주식" };
			for ( int i = 0; i < ls_spot.Length; i++ )
			{
				LinkLabel llb_spot = new LinkLabel();
				llb_spot.Text = ls_spot[i];
				llb_spot.Tag = i + 6;
				llb_spot.AutoSize = true;
				llb_spot.Location = new Point(20 + i * 64, 270);
				llb_spot.Click += delegate(object sender, EventArgs e) { showObject(new mideNix.FormMiniNoteSpot(mideNix.uc_main.getStorageLocation(), (int)((Control)sender).Tag, iform_accountMain.getNowDay())); };
				this.iform_accountMain.Controls.Add(llb_spot);
			}

			this.panelLock = new Panel();
			this.panelLock.Dock = DockStyle.Fill;
			this.panelLock.BackColor = Color.FromArgb(0, 64, 128);
			this.panelLock.BackgroundImageLayout = ImageLayout.Zoom;
			this.panelLock.Visible = false;
			this.textBoxUnlock = new TextBox();
			this.textBoxUnlock.PasswordChar = '*';
			this.textBoxUnlock.Location = new Point(490, 280);
			this.textBoxUnlock.Size = new Size(200, 21);
			this.textBoxUnlock.KeyDown += new KeyEventHandler(this.textBoxUnlock_KeyDown);
			Label labelLock = new Label();
			labelLock.Text = "화면이 잠겼습니다. 암호를 입력하고 Enter 를 누르십시오.";
			labelLock.ForeColor = Color.White;
			labelLock.BackColor = Color.Transparent;
			labelLock.Location = new Point(390, 250);
			labelLock.Size = new Size(400, 20);
			this.panelLock.Controls.Add(labelLock);
			this.panelLock.Controls.Add(this.textBoxUnlock);
			this.panelBody.Controls.Add(this.panelLock);

			this.menuStrip1 = new MenuStrip();
			ToolStripMenuItem lmi_menu = new ToolStripMenuItem("메뉴");
			lmi_menu.DropDownItems.Add("메인 현황판", null, delegate { this.iform_accountMain.closeScreen(); this.iform_accountMain.BringToFront(); });
			lmi_menu.DropDownItems.Add("현금 흐름", null, this.menuItem_Click);
			lmi_menu.DropDownItems.Add("월 자산 통계", null, this.menuItem_Click);
			// 메뉴가 화면 높이를 넘지 않도록 15 개씩 나눠 담습니다.
			for ( int i = 0; i < menuNames.Length; i += 15 )
			{
				ToolStripMenuItem lmi_part = new ToolStripMenuItem(menuNames[i] + " ~ " + menuNames[Math.Min(i + 14, menuNames.Length - 1)]);
				for ( int j = i; j < i + 15 && j < menuNames.Length; j++ )
					lmi_part.DropDownItems.Add(menuNames[j], null, this.menuItem_Click);
				lmi_menu.DropDownItems.Add(lmi_part);
			}
			ToolStripMenuItem lmi_setup = new ToolStripMenuItem("설정");
			lmi_setup.DropDownItems.Add("환경설정", null, delegate { openSetup(); });
			foreach ( string ls_name in setupTable.Keys )
			{
				lmi_setup.DropDownItems.Add(ls_name, null, this.setupItem_Click);
			}
			lmi_setup.DropDownItems.Add("종료", null, delegate { this.Close(); });
			this.menuStrip1.Items.Add(lmi_menu);
			this.menuStrip1.Items.Add(lmi_setup);

			this.toolStrip1 = new ToolStrip();
			this.timerLock = new Timer();
			this.timerLock.Interval = 60000;
			this.timerLock.Tick += new EventHandler(this.timerLock_Tick);

			this.Controls.Add(this.panelBody);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormLanrerelMain_Closing);
		}

		// 간편 입력(valteRen.uc_easyNote)을 만듭니다. 두 메서드의 본문은 FormLanrerelMain.EasyNote.cs 에 있습니다.
		partial void makeEasyNote();
		/// <summary>
		/// The body shown for this method opens FormLanrerelSetup through showObject, so closing
		/// the setup dialog also refreshes the dashboard status, the easy-input bank and card
		/// lists, and the skin.
		/// </summary>
		partial void openSetup();

		/// <summary>
		/// Static accessor, so other classes can read the logged-in ID without holding the main
		/// form.
		/// </summary>
		public static string getUserID()
		{
			return is_userID;
		}

		/// <summary>
		/// Lets other code ask whether the lock panel is currently up.
		/// </summary>
		public bool isLock()
		{
			return ib_lock;
		}

		private void menuItem_Click(object sender, EventArgs e)
		{
			// The clicked item's own text is used as the key, so menu item texts must match
			// menuTable keys exactly.
			openMenu(((ToolStripItem)sender).Text);
		}

		private void setupItem_Click(object sender, EventArgs e)
		{
			// The setup items are built from setupTable.Keys, so their texts always match a key.
			// 환경설정 and 종료 have their own delegates and never reach this handler.
			showObject(setupTable[((ToolStripItem)sender).Text](this));
		}

		/// <summary> 메뉴 이름으로 화면, 대화상자, 웹 페이지를 엽니다. </summary>
		public void openMenu(string as_menu)
		{
			Func<FormLanrerelMain, object> lf_make;
			// Names that appear in menuNames but have no entry in menuTable, such as 고정 지출 관리, get
			// the 준비중 notice. The same applies to menu names that come from the toolbar table.
			if ( !menuTable.TryGetValue(as_menu, out lf_make) )
			{
				MessageBox.Show("[" + as_menu + "] 메뉴는 준비중입니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// Some factories show their own UI before returning, such as the file dialog or the
			// bank manager. A cancelled Excel file dialog returns null, which matches none of the
			// branches in showObject, so nothing more happens.
			showObject(lf_make(this));
		}

		private void showObject(object ao_open)
		{
			// Branch order matters: a Form is also a Control, so the Form test has to come before
			// the Control tests. Otherwise a dialog would be docked into uc_main instead of being
			// shown modally.
			if ( ao_open is string )
			{
				try
				{
					System.Diagnostics.Process.Start("iexplore", (string)ao_open);
				}
				catch ( Exception lo_e )
				{
					// A failure to start the browser, for example when the program cannot be
					// found, is shown as a message instead of ending the application.
					MessageBox.Show(lo_e.Message, "알림");
				}
			}
			else if ( ao_open is Form )
			{
				Form lw_sub = (Form)ao_open;
				// Shown modally with this form as owner, which FormLanrerelSetup relies on when it
				// casts Owner to FormLanrerelMain.
				lw_sub.ShowDialog(this);
				// The toolbar is rebuilt only when FormToolbarManager reports that it saved.
				if ( lw_sub is FormToolbarManager && ((FormToolbarManager)lw_sub).checkSaved() ) loadToolbar();
				// After any dialog the dashboard status, the easy-input bank and card lists, and
				// the skin are all refreshed, because a dialog may have changed any of them.
				iform_accountMain.setStatus();
				iform_easyNote.loadBankAndCard();
				setSkin();
			}
			// 새 화면만 uc_main 에 넘깁니다 (uc_main 이 닫을 때 Dispose 합니다). 간편 입력처럼 이미 붙어 있는 것은 앞으로만 가져옵니다.
			else if ( ao_open is Control && ((Control)ao_open).Parent == null )
			{
				// A null Parent marks a newly created screen. iform_easyNote already sits in
				// panelBody, so the 가계부 입력 entry falls through to the branch below and is only
				// brought to the front.
				iform_accountMain.BringToFront();
				iform_accountMain.showScreen((Control)ao_open);
			}
			else if ( ao_open is Control )
			{
				((Control)ao_open).BringToFront();
			}
		}

		/// <summary> 화면을 uc_main 에 띄운 뒤(부모가 있어야 하는 화면이 많습니다) 자료를 읽게 합니다. </summary>
		public T screen<T>(T ac_screen, Action<T> af_load) where T : Control
		{
			// The screen is shown first and loaded afterwards, then the same instance is returned
			// so the menuTable lambda can return it. The type parameter T lets af_load call
			// methods of the concrete screen.
			iform_accountMain.BringToFront();
			iform_accountMain.showScreen(ac_screen);
			af_load(ac_screen);
			return ac_screen;
		}

		private void iform_accountMain_propertySetting(object sender, EventArgs e)
		{
			// The dashboard's propertySetting event opens the bank and card quick manager through
			// the normal menu path.
			openMenu("통장 카드 간편관리");
		}

		/// <summary> toolbarTable 의 슬롯(tOrder 순)을 툴바 단추로 만듭니다. [툴바사용안함] 은 건너뜁니다. </summary>
		public void loadToolbar()
		{
			// Clearing first keeps a reload after FormToolbarManager from duplicating the buttons.
			toolStrip1.Items.Clear();
			try
			{
				if ( oleDbConnection1.State == System.Data.ConnectionState.Closed ) oleDbConnection1.Open();
				oleDbCommand1 = new OleDbCommand(" select tMenu, tName from toolbarTable order by tOrder asc ", oleDbConnection1);
				OleDbDataReader lo_reader = oleDbCommand1.ExecuteReader();
				while ( lo_reader.Read() )
				{
					string ls_menu = lo_reader.IsDBNull(0) ? "" : lo_reader.GetString(0);
					// Rows whose tMenu is NULL, empty or 툴바사용안함 get no button.
					if ( ls_menu == "" || ls_menu == "툴바사용안함" ) continue;
					// A NULL tName falls back to the menu name as the button caption.
					ToolStripButton ltb_button = new ToolStripButton(lo_reader.IsDBNull(1) ? ls_menu : lo_reader.GetString(1));
					// The menu name is kept in Tag and read back from the sender, so each button
					// opens its own menu through openMenu.
					ltb_button.Tag = ls_menu;
					ltb_button.Click += delegate(object sender, EventArgs e) { openMenu((string)((ToolStripItem)sender).Tag); };
					toolStrip1.Items.Add(ltb_button);
				}
				lo_reader.Close();
				oleDbCommand1.Dispose();
			}
			catch ( Exception lo_e )
			{
				// On an error the buttons added before the failure stay on the toolbar.
				MessageBox.Show(lo_e.Message, "툴바를 읽지 못했습니다.");
			}
			// Outside the try block, so the connection is closed whether or not reading succeeded.
			oleDbConnection1.Close();
		}

		/// <summary>
		/// 스킨 설정(FormSetSkin)이 저장한 skinSetup.startSkin 의 그림(skin 폴더의 skinFile)을 메인 현황판 배경으로 씁니다.
		/// 0 은 [기본스킨] 메인 현황판(그림 없음)이고, 스킨 모드에서 statusShow 가 'N' 이면 현황판 내용은 숨깁니다.
		/// </summary>
		public void setSkin()
		{
			// These defaults apply when the skin database cannot be read or returns no row. In
			// that case there is no background image and the boards stay visible.
			string ls_file = "", ls_status = "Y";
			// Same connection settings as the main data file, with only the file name replaced.
			OleDbConnection lo_skin = new OleDbConnection(oleDbConnection1.ConnectionString.Replace("lanrerelData.mdb", "lanrerelSkin.mdb"));
			try
			{
				lo_skin.Open();
				// Joins skinTable to skinSetup on skinIndex = startSkin, and only the first
				// returned row is used.
				OleDbDataReader lo_reader = new OleDbCommand(" select skinFile, statusShow from skinTable, skinSetup where skinIndex = startSkin ", lo_skin).ExecuteReader();
				if ( lo_reader.Read() )
				{
					ls_file = lo_reader.GetString(0);
					ls_status = lo_reader.GetString(1);
				}
				lo_reader.Close();
			}
			catch ( Exception )
			{
			}
			lo_skin.Close();
			string ls_image = Path.Combine(Path.Combine(Application.StartupPath, "skin"), ls_file);
			// The image is loaded only when a file name was found and that file exists in the skin
			// folder. Otherwise the background is cleared.
			iform_accountMain.BackgroundImage = ls_file != "" && File.Exists(ls_image) ? Image.FromFile(ls_image) : null;
			// Every child except the screen currently open gets Visible = (no image) or
			// (statusShow is not "N"). For example, with an image and statusShow "N" the boards
			// are hidden and the open screen is left as it is.
			foreach ( Control lc_board in iform_accountMain.Controls )
				if ( lc_board != iform_accountMain.getScreen() ) lc_board.Visible = iform_accountMain.BackgroundImage == null || ls_status != "N";
		}

		/// <summary>
		/// Returns the trimmed value of the column from the first row, or "" when there is no row
		/// or any error occurs. A NULL value also becomes "" through DBNull.ToString. The column
		/// name is spliced into the SQL text, so callers pass fixed names.
		/// </summary>
		private string readSetup(string as_column)
		{
			try
			{
				if ( oleDbConnection1.State == System.Data.ConnectionState.Closed ) oleDbConnection1.Open();
				oleDbCommand1 = new OleDbCommand(" select " + as_column + " from lanrerelSetupTable ", oleDbConnection1);
				object lo_value = oleDbCommand1.ExecuteScalar();
				oleDbCommand1.Dispose();
				return lo_value == null ? "" : lo_value.ToString().Trim();
			}
			catch ( Exception )
			{
				return "";
			}
			finally
			{
				// Runs on both return paths, so the shared connection never stays open.
				oleDbConnection1.Close();
			}
		}

		/// <summary> lockTime(분) 동안 마우스와 키 입력이 없으면 화면을 잠급니다. 0 이면 잠그지 않습니다. </summary>
		public void setTimer()
		{
			// A missing, blank or non-numeric lockTime makes TryParse yield 0, which disables the
			// timer. A value of "5" enables it with a limit of five idle ticks.
			ii_idleMinute = 0;
			int li_lockTime;
			int.TryParse(readSetup("lockTime"), out li_lockTime);
			timerLock.Tag = li_lockTime;
			timerLock.Enabled = li_lockTime > 0;
		}

		private void timerLock_Tick(object sender, EventArgs e)
		{
			if ( ib_lock ) return;
			// Any mouse movement since the last tick, or another window being active, restarts the
			// count and records the new position.
			if ( Control.MousePosition != ipt_lastMouse || Form.ActiveForm != this )
			{
				ipt_lastMouse = Control.MousePosition;
				ii_idleMinute = 0;
				return;
			}
			// With a lock time of 5, the lock comes on at the fifth unchanged tick after the tick
			// that last saw movement.
			if ( ++ii_idleMinute >= (int)timerLock.Tag ) setLock(true);
		}

		private void setLock(bool ab_lock)
		{
			ib_lock = ab_lock;
			if ( ab_lock )
			{
				// The lock background path comes from the settings and is used only if that file
				// exists. The password box is emptied on every lock.
				string ls_image = readSetup("lockBgImage");
				panelLock.BackgroundImage = File.Exists(ls_image) ? Image.FromFile(ls_image) : null;
				textBoxUnlock.Text = "";
			}
			panelLock.Visible = ab_lock;
			// Disabling the menu and toolbar keeps screens from being opened while the lock panel
			// is up.
			menuStrip1.Enabled = toolStrip1.Enabled = !ab_lock;
			if ( ab_lock )
			{
				// The panel is brought above the dashboard and any open screens before the
				// password box takes focus.
				panelLock.BringToFront();
				textBoxUnlock.Focus();
			}
			ii_idleMinute = 0;
		}

		private void textBoxUnlock_KeyDown(object sender, KeyEventArgs e)
		{
			if ( e.KeyCode != Keys.Enter ) return;
			// Compared with the password passed in at login. When that password is empty, pressing
			// Enter on an empty box unlocks.
			if ( textBoxUnlock.Text == is_userPW ) setLock(false);
			else MessageBox.Show("암호가 틀렸습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		/// <summary> 종료 창(FormDbOptimize)에서 종료를 고른 때만 닫고, 정상 종료로 startFlag 를 0 으로 둡니다. </summary>
		private void FormLanrerelMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Shown modally on every close attempt. Any result other than CloseOKOK, including
			// closing that window itself, sets Cancel so the main form stays open.
			FormDbOptimize lw_sub = new FormDbOptimize(is_userNumber);
			lw_sub.ShowDialog(this);
			if ( lw_sub.getButton() != "CloseOKOK" )
			{
				e.Cancel = true;
				return;
			}
			try
			{
				// Opened without a state check. Any database error is swallowed, so a failed
				// update does not stop the application from closing.
				oleDbConnection1.Open();
				oleDbCommand1 = new OleDbCommand(" update lanrerelSetupTable set startFlag = 0 ", oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
			}
			catch ( Exception )
			{
			}
			oleDbConnection1.Close();
		}

		/// <summary>
		/// Windows Forms and its common dialogs need a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		static void Main()
		{
			FormLogin lw_login = new FormLogin();
			lw_login.ShowDialog();
			// If the login dialog does not report success, Main returns and the program ends
			// without creating the main form.
			if ( !lw_login.checkLogin() ) return;

			FormLoginProcess lw_process = new FormLoginProcess();
			// Shown without blocking, so the progress window stays up while the constructor reads
			// the database.
			lw_process.Show();
			lw_process.setTitle("유리트를 로딩중입니다");
			lw_process.stepProgress();
			FormLanrerelMain lw_main = new FormLanrerelMain(lw_login.getUserID(), lw_login.getUserPW(), lw_login.getUserNumber(), lw_login.getUserClass(), lw_login.getCode(), lw_login.getRunType());
			lw_process.stepDone();
			// The progress window closes only once the main form is actually on screen.
			lw_main.Shown += delegate { lw_process.Close(); };
			Application.Run(lw_main);
		}
	}
}
