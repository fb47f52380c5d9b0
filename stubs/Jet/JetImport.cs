// Stand-in for the Jet/ACE OLE DB provider: the Excel ("Excel 8.0", "Excel 12.0 Xml") and "HTML Import"
// sources the import screens open. Sheets are read with ExcelDataReader, HTML tables are parsed here;
// each becomes an in-memory table named as Jet names it ("Sheet1$", "Table1"), HDR=YES taking the column
// names from the first row (blank ones F1, F2, ...). Cells come back as IMEX=1 gives them to the code.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace System.Data.OleDb
{
	internal static class JetImport
	{
		const string BadFormat = "외부 테이블 형식이 잘못되었습니다.";

		internal static DataSet Load(string path, string extendedProperties)
		{
			if (!File.Exists(path))
				throw new FileNotFoundException("'" + path + "' 파일을 찾을 수 없습니다.", path);
			bool hdr = !Regex.IsMatch(extendedProperties, "HDR\\s*=\\s*NO", RegexOptions.IgnoreCase);
			DataSet sheets = new DataSet();
			if (extendedProperties.IndexOf("html", StringComparison.OrdinalIgnoreCase) >= 0)
			{
				int n = 0;
				foreach (KeyValuePair<string, List<List<string>>> t in HtmlTables(File.ReadAllBytes(path)))
					sheets.Tables.Add(MakeTable(t.Key ?? "Table" + ++n, t.Value, hdr));
				if (sheets.Tables.Count == 0)
					throw new InvalidOperationException(BadFormat);
				return sheets;
			}
			using (FileStream stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				IExcelDataReader reader;
				try { reader = ExcelReaderFactory.CreateReader(stream); }
				catch (Exception) { throw new InvalidOperationException(BadFormat); }
				using (reader)
					do
					{
						List<List<string>> rows = new List<List<string>>();
						while (reader.Read())
						{
							List<string> row = new List<string>();
							for (int i = 0; i < reader.FieldCount; i++)
								row.Add(Cell(reader.GetValue(i)));
							rows.Add(row);
						}
						string name = reader.Name + "$";
						sheets.Tables.Add(MakeTable(Regex.IsMatch(reader.Name, "^\\w+$") ? name : "'" + name + "'", rows, hdr));
					} while (reader.NextResult());
			}
			return sheets;
		}

		// IMEX=1: what the code reads is text; dates as yyyy-MM-dd (HH:mm:ss)
		static string Cell(object v)
		{
			if (v == null)
				return null;
			// Every cell comes back as a string, or as DBNull when empty, whatever the extended
			// properties say, unlike Jet, which types each column from its first rows and gives an
			// all-numeric column as Double even with IMEX=1.
			if (v is DateTime)
				return ((DateTime)v).ToString(((DateTime)v).TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss");
			return Convert.ToString(v);
		}

		static DataTable MakeTable(string name, List<List<string>> rows, bool hdr)
		{
			DataTable t = new DataTable(name);
			int width = 0;
			foreach (List<string> r in rows)
				width = Math.Max(width, r.Count);
			for (int i = 0; i < width; i++)
			{
				string head = hdr && rows.Count > 0 && i < rows[0].Count ? (rows[0][i] ?? "").Trim() : "";
				t.Columns.Add(head == "" || t.Columns.Contains(head) ? "F" + (i + 1) : head, typeof(object));
			}
			for (int k = hdr ? 1 : 0; k < rows.Count; k++)
			{
				object[] values = new object[width];
				for (int i = 0; i < width; i++)
					values[i] = i < rows[k].Count && !String.IsNullOrEmpty(rows[k][i]) ? (object)rows[k][i] : DBNull.Value;
				t.Rows.Add(values);
			}
			return t;
		}

		// <table> elements in document order (nested ones too), each with its caption (or null) and cell texts
		static List<KeyValuePair<string, List<List<string>>>> HtmlTables(byte[] bytes)
		{
			string html = Decode(bytes);
			List<List<List<string>>> tables = new List<List<List<string>>>();
			List<string> captions = new List<string>();
			Stack<int> open = new Stack<int>();
			StringBuilder text = null;
			bool inCaption = false;
			int last = 0, colspan = 1;
			foreach (Match m in Regex.Matches(html, "<(/?)(table|tr|td|th|caption)\\b([^>]*)>", RegexOptions.IgnoreCase))
			{
				// any of these tags ends the cell (or caption) that is open
				if (text != null && open.Count > 0)
				{
					text.Append(html, last, m.Index - last);
					string cell = WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(text.ToString(), "<[^>]*>", " "), "\\s+", " ")).Trim();
					List<List<string>> rows = tables[open.Peek()];
					if (inCaption)
						captions[open.Peek()] = cell;
					else
					{
						if (rows.Count == 0)
							rows.Add(new List<string>());
						rows[rows.Count - 1].Add(cell);
						for (int i = 1; i < colspan; i++)
							rows[rows.Count - 1].Add("");
					}
				}
				text = null;
				last = m.Index + m.Length;
				string tag = m.Groups[2].Value.ToLowerInvariant();
				if (m.Groups[1].Value == "/")
				{
					if (tag == "table" && open.Count > 0)
						open.Pop();
				}
				else if (tag == "table")
				{
					tables.Add(new List<List<string>>());
					captions.Add(null);
					open.Push(tables.Count - 1);
				}
				else if (open.Count == 0)
					continue;
				else if (tag == "tr")
					tables[open.Peek()].Add(new List<string>());
				else
				{
					text = new StringBuilder();
					inCaption = tag == "caption";
					Match span = Regex.Match(m.Groups[3].Value, "colspan\\s*=\\s*[\"']?(\\d+)", RegexOptions.IgnoreCase);
					colspan = span.Success ? int.Parse(span.Groups[1].Value) : 1;
				}
			}
			List<KeyValuePair<string, List<List<string>>>> result = new List<KeyValuePair<string, List<List<string>>>>();
			for (int i = 0; i < tables.Count; i++)
			{
				tables[i].RemoveAll(r => r.Count == 0);
				result.Add(new KeyValuePair<string, List<List<string>>>(String.IsNullOrEmpty(captions[i]) ? null : captions[i], tables[i]));
			}
			return result;
		}

		// byte-order mark, else the page's charset, else UTF-8 if it decodes, else the Korean code page
		static string Decode(byte[] b)
		{
			if (b.Length >= 2 && (b[0] == 0xFF && b[1] == 0xFE || b[0] == 0xFE && b[1] == 0xFF) || b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF)
				return new StreamReader(new MemoryStream(b), true).ReadToEnd();
			Match cs = Regex.Match(Encoding.ASCII.GetString(b, 0, Math.Min(b.Length, 4096)), "charset\\s*=\\s*[\"']?([\\w-]+)", RegexOptions.IgnoreCase);
			if (cs.Success)
				try { return Encoding.GetEncoding(cs.Groups[1].Value).GetString(b); }
				catch (ArgumentException) { }
			try { return new UTF8Encoding(false, true).GetString(b); }
			catch (ArgumentException) { return Encoding.GetEncoding(949).GetString(b); }
		}

		// select * | [col], [col] ... from [name]
		internal static OleDbDataReader Select(DataSet sheets, string sql)
		{
			Match m = Regex.Match(sql, "^\\s*select\\s+(.*?)\\s+from\\s+\\[((?:[^\\]]|\\]\\])*)\\]\\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			string name = m.Success ? m.Groups[2].Value.Replace("]]", "]") : "";
			DataTable t = null;
			foreach (DataTable s in sheets.Tables)
				if (String.Equals(s.TableName, name, StringComparison.OrdinalIgnoreCase) || String.Equals(s.TableName.Trim('\''), name.Trim('\''), StringComparison.OrdinalIgnoreCase))
					t = s;
			// A query beyond the select-list and bracketed-name form above, such as one with a
			// WHERE clause, fails here as an unknown object, unlike Jet, which runs it.
			if (t == null)
				throw new InvalidOperationException("Microsoft Jet 데이터베이스 엔진에서 '" + name + "' 개체를 찾을 수 없습니다.");
			List<int> cols = new List<int>();
			foreach (string c in m.Groups[1].Value.Trim() == "*" ? new string[0] : m.Groups[1].Value.Split(','))
			{
				string col = c.Trim().TrimStart('[').TrimEnd(']');
				if (!t.Columns.Contains(col))
					throw new InvalidOperationException("하나 이상의 필수 매개 변수에 값이 주어지지 않았습니다.");
				cols.Add(t.Columns[col].Ordinal);
			}
			if (cols.Count == 0)
				for (int i = 0; i < t.Columns.Count; i++)
					cols.Add(i);
			OleDbDataReader r = new OleDbDataReader();
			foreach (int i in cols)
				r.Names.Add(t.Columns[i].ColumnName);
			foreach (DataRow row in t.Rows)
				r.Rows.Add(cols.ConvertAll(i => row[i]).ToArray());
			return r;
		}
	}
}
