using System;
using System.Windows.Forms;

namespace garreDex.WBHlpr
{
	/// <summary>
	/// 웹 브라우저(AxWebBrowser) 문서를 다루는 도우미: 페이지를 기다리고, 입력란을 이름이나 id로 찾아 채운다.
	/// </summary>
	public class WBHlpr
	{
		/// <summary>
		/// 문서 주소에 as_urlPart 가 들어 있고 다 읽힐 때까지 기다린다. ai_ms 안에 안 되면 false.
		/// </summary>
		public bool WaitTillLoaded(mshtml.IHTMLDocument2 doc, string as_urlPart, int ai_ms)
		{
			DateTime ldt_end = DateTime.Now.AddMilliseconds(ai_ms);
			while (doc == null || doc.readyState != "complete" || doc.url.IndexOf(as_urlPart, StringComparison.OrdinalIgnoreCase) < 0)
			{
				if (DateTime.Now > ldt_end) return false;
				Application.DoEvents();
				System.Threading.Thread.Sleep(50);
			}
			return true;
		}

		/// <summary>
		/// name 이 as_name 인 첫 입력란에 값을 넣는다.
		/// </summary>
		public void SetInputbox(mshtml.IHTMLDocument2 doc, string as_name, string as_value)
		{
			mshtml.IHTMLElementCollection lo_list = ((mshtml.IHTMLDocument3)doc).getElementsByName(as_name);
			if (lo_list.length > 0) ((mshtml.HTMLInputElement)lo_list.item(0, null)).value = as_value;
		}

		public object GetInputByid(mshtml.IHTMLDocument2 doc, string as_id)
		{
			return ((mshtml.IHTMLDocument3)doc).getElementById(as_id);
		}
	}
}
