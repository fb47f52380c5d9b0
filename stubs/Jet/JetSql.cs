// Stand-in for the Jet/ACE OLE DB provider: connection-string parsing and the Access SQL forms the code
// sends, rewritten for SQLite (text "+", TOP n [PERCENT], positional ? and @name parameters and a bare
// name in VALUES, SUM as Double, Jet DDL types and ALTER TABLE ... ADD/DROP), and the value types Jet
// hands back (Long as Int32).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
	internal static class JetSql
	{
		// key=value pairs split at ';' outside quotes; keys lower-case, trimmed; quotes taken off values.
		internal static Dictionary<string, string> ParseConnectionString(string s)
		{
			Dictionary<string, string> keys = new Dictionary<string, string>();
			foreach (Match m in Regex.Matches(s ?? "", "([^=;]+)=\\s*(\"[^\"]*\"|'[^']*'|[^;]*)"))
			{
				string v = m.Groups[2].Value.Trim();
				if (v.Length >= 2 && (v[0] == '"' || v[0] == '\'') && v[v.Length - 1] == v[0])
					v = v.Substring(1, v.Length - 2);
				keys[m.Groups[1].Value.Trim().ToLowerInvariant()] = v;
			}
			return keys;
		}

		// Backslash paths of the code; a relative name is taken from the current directory, as Jet does.
		internal static string FilePath(string source)
		{
			string p = source.Trim().Replace('\\', '/');
			return Path.GetFullPath(p);
		}

		// Jet hands back Long as Int32; numbers bound to text columns are stored as Jet writes them ("15", not "15.0").
		internal static object FromSqlite(object v)
		{
			if (v is long && (long)v >= int.MinValue && (long)v <= int.MaxValue)
				return (int)(long)v;
			if (v is decimal || v is float)
				return Convert.ToDouble(v);
			return v;
		}

		internal static object ToSqlite(object v)
		{
			if (v == null)
				return DBNull.Value;
			if (v is decimal || v is float)
				v = Convert.ToDouble(v);
			if (v is double && Math.Floor((double)v) == (double)v && Math.Abs((double)v) < 1e15)
				return (long)(double)v;
			return v;
		}

		internal static string Translate(string sql, out int markers)
		{
			// string literals are kept aside so that nothing below touches them
			List<string> literals = new List<string>();
			string s = Regex.Replace(sql, "'(?:[^']|'')*'", m => { literals.Add(m.Value); return "\u0001" + (literals.Count - 1) + "\u0001"; });
			// a bare name in a VALUES list is a parameter to Jet
			s = Regex.Replace(s, "(\\bvalues\\s*\\()(.*)\\)", m => m.Groups[1].Value + Regex.Replace(m.Groups[2].Value, "(?<=^|,)(\\s*)(?!null\\b)[A-Za-z_]\\w*(?=\\s*(,|$))", "$1?", RegexOptions.IgnoreCase) + ")", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			int n = 0;
			s = Regex.Replace(s, "\\?|@[\\w]+", m => "@p" + n++);
			markers = n;
			// text "+" text: the only pairs are xxxDate + xxxDateDay
			s = Regex.Replace(s, "\\b([\\w.]*date)\\s*\\+\\s*([\\w.]*dateday)\\b", "$1 || $2", RegexOptions.IgnoreCase);
			s = WrapSum(s);
			s = Top(s);
			if (Regex.IsMatch(s, "^\\s*(create|alter)\\s", RegexOptions.IgnoreCase))
				s = Ddl(s);
			return Regex.Replace(s, "\u0001(\\d+)\u0001", m => literals[int.Parse(m.Groups[1].Value)]);
		}

		// Jet's SUM is a Double (an empty SUM stays NULL)
		static string WrapSum(string s)
		{
			StringBuilder b = new StringBuilder();
			int from = 0;
			foreach (Match m in Regex.Matches(s, "\\bsum\\s*\\(", RegexOptions.IgnoreCase))
			{
				if (m.Index < from)
					continue;
				int end = Close(s, m.Index + m.Length);
				b.Append(s, from, m.Index - from).Append("(").Append(s, m.Index, end + 1 - m.Index).Append(" * 1.0)");
				from = end + 1;
			}
			return b.Append(s.Substring(from)).ToString();
		}

		// index of the ')' closing the level that starts at i (or the end of the text)
		static int Close(string s, int i)
		{
			for (int depth = 0; i < s.Length; i++)
			{
				if (s[i] == '(')
					depth++;
				else if (s[i] == ')' && depth-- == 0)
					return i;
			}
			return s.Length;
		}

		// select top N ... -> select ... limit N; top N percent -> limit ceil(N% of the rows)
		static string Top(string s)
		{
			Match m;
			while ((m = Regex.Match(s, "\\bselect\\s+(distinct\\s+)?top\\s+(\\d+)(\\s+percent)?\\s", RegexOptions.IgnoreCase)).Success)
			{
				int end = Math.Min(Close(s, m.Index), s.Length);
				string query = "select " + m.Groups[1].Value + s.Substring(m.Index + m.Length, end - m.Index - m.Length);
				string limit = m.Groups[3].Success ? "(select (count(*) * " + m.Groups[2].Value + " + 99) / 100 from (" + query + "))" : m.Groups[2].Value;
				s = s.Substring(0, m.Index) + query + " limit " + limit + " " + s.Substring(end);
			}
			return s;
		}

		// Jet DDL types and ALTER TABLE forms
		static string Ddl(string s)
		{
			s = Regex.Replace(s, "\\b(int|integer|counter)\\s+identity\\s*\\(\\s*\\d+\\s*,\\s*\\d+\\s*\\)", "integer primary key autoincrement", RegexOptions.IgnoreCase);
			s = Regex.Replace(s, "\\b(varchar|text|char)\\s*(\\(\\s*\\d+\\s*\\))?", "text collate nocase", RegexOptions.IgnoreCase);
			s = Regex.Replace(s, "\\b(float|number|double)\\b", "real", RegexOptions.IgnoreCase);
			s = Regex.Replace(s, "\\b(int|long)\\b", "integer", RegexOptions.IgnoreCase);
			return Regex.Replace(s, "^(\\s*alter\\s+table\\s+\\S+\\s+)(add|drop)\\s+(?!column\\b)", "$1$2 column ", RegexOptions.IgnoreCase);
		}
	}
}
