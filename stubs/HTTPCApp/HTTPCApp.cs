// Stand-in for the HTTPCApp COM component that read bank web sites (used only by garreDex's
// online readers, which nothing calls). The banks' sites cannot be reached from here, so a
// fetch throws NotSupportedException. Only the members the code calls.
using System;

namespace HTTPCApp
{
	public class HTTPCAppClass
	{
		private string is_title = "", is_msg = "";

		public void SetTitle(string as_title) { is_title = as_title; }

		public void SetMsg(string as_msg) { is_msg = as_msg; }

		public string GetTradeList(string as_bank, string as_account, string as_password, string as_reg, string as_fromYear, string as_fromMonth, string as_fromDay, string as_toYear, string as_toMonth, string as_toDay, string as_option, string as_next)
		{
			throw new NotSupportedException(is_title + ": " + as_bank + " 은행 조회는 지원하지 않습니다.");
		}

		public string GetRetContent(int ai_index)
		{
			throw new NotSupportedException(is_title + ": 은행 조회는 지원하지 않습니다.");
		}

		public string ConvertToXML(string as_bank, string as_data)
		{
			throw new NotSupportedException(is_title + ": " + as_bank + " 은행 조회는 지원하지 않습니다.");
		}

		public void Close() { }
	}
}
