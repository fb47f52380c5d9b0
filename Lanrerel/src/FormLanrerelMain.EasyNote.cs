using System;
using System.Windows.Forms;

namespace Lanrerel
{
	/// <summary>
	/// 메인 창의 간편 입력(valteRen.uc_easyNote)과 환경설정.
	/// </summary>
	public partial class FormLanrerelMain
	{
		public valteRen.uc_easyNote iform_easyNote;

		partial void makeEasyNote()
		{
			this.iform_easyNote = new valteRen.uc_easyNote(is_userID, is_userClass);
			this.iform_easyNote.Dock = DockStyle.Fill;
			this.iform_easyNote.setUserClass(is_userClass);
			// 동기화 관리(99번 화면)가 동기화 서버에 보내는 ID 와 암호
			this.iform_easyNote.sUD(is_userID, is_userPW);
			this.panelBody.Controls.Add(this.iform_easyNote);
			this.iform_easyNote.makeUCmainStatus += delegate { this.iform_accountMain.setStatus(); };
			this.iform_easyNote.goToHopePurpose += delegate { openMenu("목적 자금 관리"); };
			this.iform_easyNote.goToOpenNote += delegate { openMenu("가계부 결산"); };
			// 가계부 입력: 다른 화면과 대화상자에서 바뀐 통장/카드와 분류를 다시 읽고 입력 화면(1번)을 앞으로 가져옵니다.
			menuTable["가계부 입력"] = m => { m.iform_easyNote.loadBankAndCard(); m.iform_easyNote.loadDw(); m.iform_easyNote.setMenuView(1); return m.iform_easyNote; };
			// 시작 유형: 유리트(메인 현황판) 또는 간편 입력
			if ( ib_runType ) this.iform_accountMain.BringToFront();
			else this.iform_easyNote.BringToFront();
		}

		partial void openSetup()
		{
			showObject(new FormLanrerelSetup());
		}
	}
}
