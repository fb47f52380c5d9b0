// Stand-in for the mshtml HTML document object model of Internet Explorer: a fetched page's
// forms and their input, textarea and select elements, found by name or id, filled by value and
// submitted (URL-encoded or multipart, as the form's enctype says) with the response loaded as
// the new page. Only what the callers use (url, readyState, elements by id or name, value, focus,
// click).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace mshtml
{
	public interface IHTMLDocument2
	{
		string url { get; }
		string readyState { get; }
	}

	public interface IHTMLDocument3
	{
		IHTMLElement getElementById(string v);
		IHTMLElementCollection getElementsByName(string v);
	}

	public interface IHTMLElementCollection : IEnumerable
	{
		int length { get; }
		object item(object name, object index);
	}

	public interface IHTMLElement
	{
		string id { get; }
		void click();
	}

	internal class ElementCollection : List<IHTMLElement>, IHTMLElementCollection
	{
		public int length { get { return Count; } }

		public object item(object name, object index)
		{
			if (name is int) return (int)name < Count ? this[(int)name] : null;
			ElementCollection lo_found = new ElementCollection();
			foreach (IHTMLElement lo_el in this)
				if (lo_el.id == (string)name || (lo_el as HTMLInputElement).name == (string)name) lo_found.Add(lo_el);
			if (index is int) return (int)index < lo_found.Count ? lo_found[(int)index] : null;
			return lo_found.Count == 0 ? null : lo_found.Count == 1 ? (object)lo_found[0] : lo_found;
		}
	}

	internal class HtmlForm
	{
		public string action = "", method = "get", enctype = "";
		public List<HTMLInputElement> elements = new List<HTMLInputElement>();
	}

	public class HTMLInputElement : IHTMLElement
	{
		internal HTMLDocumentClass document;
		internal HtmlForm form;
		internal Dictionary<string, string> attributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		private string is_tag;

		internal HTMLInputElement(HTMLDocumentClass ao_document, string as_tag)
		{
			document = ao_document;
			is_tag = as_tag.ToUpper();
		}

		private string attr(string as_name)
		{
			string ls_value;
			return attributes.TryGetValue(as_name, out ls_value) ? ls_value : "";
		}

		public string id { get { return attr("id"); } }
		public string name { get { return attr("name"); } }
		public string value { get { return attr("value"); } set { attributes["value"] = value; } }
		/// <summary>
		/// The select element's type here is always "select", unlike Internet Explorer, which
		/// reports "select-one" or "select-multiple".
		/// </summary>
		public string type { get { return is_tag == "INPUT" ? (attr("type") == "" ? "text" : attr("type").ToLower()) : is_tag.ToLower(); } }

		public void focus()
		{
			if (document.browser != null) document.browser.focusInput(this);
		}

		// A submit button submits its form; other elements take the click without effect.
		public void click()
		{
			// A checkbox or radio button keeps its checked state on click here, unlike Internet
			// Explorer, which toggles it and also runs any onclick script.
			if ((type == "submit" || type == "image" || type == "button" && is_tag == "BUTTON") && form != null) document.submit(form, this);
		}
	}

	public class HTMLDocumentClass : IHTMLDocument2, IHTMLDocument3
	{
		internal AxSHDocVw.AxWebBrowser browser;
		private string is_url = "about:blank";
		private string is_readyState = "complete";
		private Encoding io_encoding = Encoding.UTF8;
		private ElementCollection io_all = new ElementCollection();

		public HTMLDocumentClass() { }

		internal HTMLDocumentClass(AxSHDocVw.AxWebBrowser ao_browser)
		{
			browser = ao_browser;
		}

		public string url { get { return is_url; } }
		public string readyState { get { return is_readyState; } }

		public IHTMLElement getElementById(string v)
		{
			// Only the parsed form controls can be found, unlike Internet Explorer, which searches
			// every element of the page; getElementsByName below has the same limit.
			return io_all.Find(e => e.id == v);
		}

		public IHTMLElementCollection getElementsByName(string v)
		{
			ElementCollection lo_found = new ElementCollection();
			lo_found.AddRange(io_all.FindAll(e => ((HTMLInputElement)e).name == v));
			return lo_found;
		}

		// Fetches as_url (a POST when ab_body is given) and makes the answer this document. A
		// failed connection leaves an empty page at "about:neterror".
		internal void load(string as_url, byte[] ab_body, string as_contentType)
		{
			is_readyState = "loading";
			io_all = new ElementCollection();
			string ls_html = "";
			if (as_url == "about:blank")
			{
				is_url = as_url;
			}
			else
			{
				try
				{
					HttpWebRequest lo_request = (HttpWebRequest)WebRequest.Create(as_url);
					lo_request.CookieContainer = cookies;
					if (ab_body != null)
					{
						lo_request.Method = "POST";
						lo_request.ContentType = as_contentType;
						lo_request.ContentLength = ab_body.Length;
						using (Stream lo_out = lo_request.GetRequestStream()) lo_out.Write(ab_body, 0, ab_body.Length);
					}
					HttpWebResponse lo_response;
					try { lo_response = (HttpWebResponse)lo_request.GetResponse(); }
					catch (WebException e) when (e.Response != null) { lo_response = (HttpWebResponse)e.Response; }
					using (lo_response)
					{
						io_encoding = Encoding.UTF8;
						Match lo_charset = Regex.Match(lo_response.ContentType ?? "", "charset=([\\w-]+)", RegexOptions.IgnoreCase);
						if (lo_charset.Success) io_encoding = Encoding.GetEncoding(lo_charset.Groups[1].Value);
						using (StreamReader lo_reader = new StreamReader(lo_response.GetResponseStream(), io_encoding)) ls_html = lo_reader.ReadToEnd();
						is_url = lo_response.ResponseUri.ToString();
					}
				}
				catch (WebException)
				{
					is_url = "about:neterror";
				}
			}
			parse(ls_html);
			// The page is fetched synchronously, so readyState is already "complete" when load
			// returns, unlike Internet Explorer, where navigation is asynchronous and readyState
			// passes through "loading" and "interactive".
			is_readyState = "complete";
		}

		private CookieContainer cookies = new CookieContainer();

		private static readonly Regex tagRegex = new Regex("<(/?form|input|textarea|select|option|button)\\b([^>]*)>", RegexOptions.IgnoreCase);
		private static readonly Regex attrRegex = new Regex("([\\w:-]+)(?:\\s*=\\s*(?:\"([^\"]*)\"|'([^']*)'|([^\\s>]+)))?");

		/// <summary>
		/// Only form, input, textarea, select, option and button tags are read, and no script runs,
		/// unlike Internet Explorer, which builds the whole element tree and runs the page's
		/// scripts.
		/// </summary>
		private void parse(string as_html)
		{
			HtmlForm lo_form = null;
			HTMLInputElement lo_select = null;
			for (Match m = tagRegex.Match(as_html); m.Success; m = m.NextMatch())
			{
				string ls_tag = m.Groups[1].Value.ToLower();
				Dictionary<string, string> ld_attr = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				for (Match a = attrRegex.Match(m.Groups[2].Value); a.Success; a = a.NextMatch())
					ld_attr[a.Groups[1].Value] = WebUtility.HtmlDecode(a.Groups[2].Value + a.Groups[3].Value + a.Groups[4].Value);
				if (ls_tag == "form")
				{
					lo_form = new HtmlForm();
					ld_attr.TryGetValue("action", out lo_form.action);
					if (ld_attr.ContainsKey("method")) lo_form.method = ld_attr["method"].ToLower();
					if (ld_attr.ContainsKey("enctype")) lo_form.enctype = ld_attr["enctype"].ToLower();
				}
				else if (ls_tag == "/form") lo_form = null;
				else if (ls_tag == "option")
				{
					if (lo_select != null && (lo_select.value == "" || ld_attr.ContainsKey("selected")) && ld_attr.ContainsKey("value")) lo_select.value = ld_attr["value"];
				}
				else
				{
					HTMLInputElement lo_el = new HTMLInputElement(this, ls_tag);
					lo_el.attributes = ld_attr;
					lo_el.form = lo_form;
					if (ls_tag == "textarea")
					{
						int li_end = as_html.IndexOf("</textarea", m.Index + m.Length, StringComparison.OrdinalIgnoreCase);
						if (li_end > 0) lo_el.value = WebUtility.HtmlDecode(as_html.Substring(m.Index + m.Length, li_end - m.Index - m.Length));
					}
					lo_select = ls_tag == "select" ? lo_el : null;
					if (lo_form != null) lo_form.elements.Add(lo_el);
					io_all.Add(lo_el);
				}
			}
		}

		// Sends the form's named fields (and the clicked button) the way a browser does.
		internal void submit(HtmlForm ao_form, HTMLInputElement ao_button)
		{
			// Disabled controls are sent like the others here, unlike a browser, which leaves them
			// out of the submission.
			List<HTMLInputElement> lo_fields = ao_form.elements.FindAll(e => e.name != "" && (e == ao_button || (e.type != "submit" && e.type != "image" && e.type != "button" && e.type != "reset" && ((e.type != "checkbox" && e.type != "radio") || e.attributes.ContainsKey("checked")))));
			string ls_action = new Uri(new Uri(is_url), ao_form.action ?? "").ToString();
			if (ao_form.method != "post")
			{
				load(ls_action.Split('?')[0] + "?" + urlEncoded(lo_fields), null, null);
				return;
			}
			if (ao_form.enctype != "multipart/form-data")
			{
				load(ls_action, Encoding.ASCII.GetBytes(urlEncoded(lo_fields)), "application/x-www-form-urlencoded");
				return;
			}
			string ls_boundary = "----stub" + DateTime.Now.Ticks.ToString("x");
			MemoryStream lo_body = new MemoryStream();
			foreach (HTMLInputElement lo_field in lo_fields)
			{
				string ls_head = "--" + ls_boundary + "\r\nContent-Disposition: form-data; name=\"" + lo_field.name + "\"";
				byte[] lb_data;
				if (lo_field.type == "file")
				{
					string ls_path = lo_field.value.Trim();
					ls_head += "; filename=\"" + Path.GetFileName(ls_path.Replace('\\', '/')) + "\"\r\nContent-Type: application/octet-stream";
					lb_data = ls_path != "" && File.Exists(ls_path) ? File.ReadAllBytes(ls_path) : new byte[0];
				}
				else lb_data = io_encoding.GetBytes(lo_field.value);
				byte[] lb_head = io_encoding.GetBytes(ls_head + "\r\n\r\n");
				lo_body.Write(lb_head, 0, lb_head.Length);
				lo_body.Write(lb_data, 0, lb_data.Length);
				lo_body.Write(new byte[] { 13, 10 }, 0, 2);
			}
			byte[] lb_end = Encoding.ASCII.GetBytes("--" + ls_boundary + "--\r\n");
			lo_body.Write(lb_end, 0, lb_end.Length);
			load(ls_action, lo_body.ToArray(), "multipart/form-data; boundary=" + ls_boundary);
		}

		private string urlEncoded(List<HTMLInputElement> ao_fields)
		{
			StringBuilder lsb_body = new StringBuilder();
			foreach (HTMLInputElement lo_field in ao_fields)
			{
				if (lsb_body.Length > 0) lsb_body.Append('&');
				lsb_body.Append(System.Web.HttpUtility.UrlEncode(lo_field.name, io_encoding)).Append('=').Append(System.Web.HttpUtility.UrlEncode(lo_field.value, io_encoding));
			}
			return lsb_body.ToString();
		}
	}

	public class HTMLDocument : HTMLDocumentClass
	{
		public HTMLDocument() { }

		internal HTMLDocument(AxSHDocVw.AxWebBrowser ao_browser) : base(ao_browser) { }
	}
}
