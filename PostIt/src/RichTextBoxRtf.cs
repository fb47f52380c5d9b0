namespace PostIt {
	using System.Text;
	using System.Windows.Forms;

	/// <summary>
	/// Mono의 RichTextBox는 U+00FF 위의 글자를 \'D68C 처럼 자릿수 그대로 써서 (한글) 다시 읽지 못하고,
	/// 마지막 줄의 \par 를 다시 읽으면 빈 줄이 하나 늘어납니다.
	/// Rtf와 복사/잘라내기의 RTF에서 본문의 \' 글자를 같은 글자의 \uN? 로 바꿔 쓰고 마지막 \par 를 뺍니다.
	/// </summary>
	public class RichTextBoxRtf : RichTextBox
	{
		public new string Rtf {
			get { return fixRtf(base.Rtf, Text); }
			set { base.Rtf = value; }
		}

		public new void Copy() {
			DataObject lo_data = new DataObject();
			lo_data.SetData(DataFormats.Rtf, fixRtf(SelectedRtf, SelectedText));
			lo_data.SetData(DataFormats.UnicodeText, SelectedText);
			Clipboard.SetDataObject(lo_data);
		}

		public new void Cut() {
			Copy();
			SelectedText = "";
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			if (keyData == (Keys.Control | Keys.C)) { Copy(); return true; }
			if (keyData == (Keys.Control | Keys.X)) { Cut(); return true; }
			return base.ProcessCmdKey(ref msg, keyData);
		}

		static string fixRtf(string as_rtf, string as_text) {
			int i = as_rtf.IndexOf("{\\*\\generator"), t = 0;
			if (i < 0) return as_rtf;
			StringBuilder sb = new StringBuilder(as_rtf.Substring(0, i));
			while (i < as_rtf.Length) {
				if (as_rtf[i] == '\\' && i + 1 < as_rtf.Length && (as_rtf[i + 1] == '\\' || as_rtf[i + 1] == '\'')) {
					if (as_rtf[i + 1] == '\\') { sb.Append("\\\\"); i += 2; continue; }
					while (t < as_text.Length && as_text[t] < 128) t++;
					if (t == as_text.Length) return as_rtf;
					char c = as_text[t++];
					sb.Append("\\u").Append((short)c).Append('?');
					i += 2 + ((int)c).ToString("X2").Length;
					continue;
				}
				sb.Append(as_rtf[i++]);
			}
			i = sb.ToString().LastIndexOf("\\par");
			// 선택 영역의 RTF에는 마지막 \par 가 없을 수 있으므로, 뒤에 } 만 남는 \par 만 뺍니다 (\pard 의 \par 가 아님).
			return i < 0 || sb.ToString().Substring(i + 4).Trim() != "}" ? sb.ToString() : sb.Remove(i, 4).ToString();
		}
	}
}
