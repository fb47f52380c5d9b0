// Stand-in for Internet Explorer's WebBrowser ActiveX control (AxSHDocVw.AxWebBrowser, SHDocVw).
// Navigate fetches the page over HTTP (through the proxy in http_proxy, i.e. the HomeServer
// stand-in) into an mshtml.HTMLDocument; nothing is rendered. The focused input element takes
// typed keys (SendKeys) through a text box inside the control. Only the members the code calls.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SHDocVw
{
	public interface IWebBrowser2
	{
		object Document { get; }
		string LocationURL { get; }
	}
}

namespace AxSHDocVw
{
	public class AxWebBrowser : Control, ISupportInitialize, SHDocVw.IWebBrowser2
	{
		private mshtml.HTMLDocument io_document;
		private TextBox textBoxKeys = new TextBox();

		public AxWebBrowser()
		{
			io_document = new mshtml.HTMLDocument(this);
			textBoxKeys.Dock = DockStyle.Fill;
			textBoxKeys.TextChanged += delegate
			{
				mshtml.HTMLInputElement lo_input = textBoxKeys.Tag as mshtml.HTMLInputElement;
				if (lo_input != null) lo_input.value = textBoxKeys.Text;
			};
			this.Controls.Add(textBoxKeys);
		}

		public AxHost.State OcxState { get; set; }

		public object Document { get { return io_document; } }

		public string LocationURL { get { return io_document.url; } }

		public void BeginInit() { }

		public void EndInit() { }

		public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			io_document.load(URL, null, null);
		}

		// Called by HTMLInputElement.focus(): keys typed from now on go into that element.
		internal void focusInput(mshtml.HTMLInputElement ao_input)
		{
			textBoxKeys.Tag = null;
			textBoxKeys.Text = ao_input.value;
			textBoxKeys.Tag = ao_input;
			textBoxKeys.Focus();
		}
	}

	public class DWebBrowserEvents2_DocumentCompleteEvent
	{
		public object pDisp;
		public object uRL;

		public DWebBrowserEvents2_DocumentCompleteEvent(object pDisp, object uRL)
		{
			this.pDisp = pDisp;
			this.uRL = uRL;
		}
	}
}
