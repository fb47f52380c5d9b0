// Stand-in for the Sybase DataWindow control: the expression forms the parts pass to FindRow and SetSort
// (literals, columns, = <> < > <= >=, and/or/not, parentheses, isnull(), trim() and a few more functions).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Sybase.DataWindow
{
	internal class Expression
	{
		readonly List<string> tok = new List<string>();
		readonly ObjectDef def;
		int pos;
		Func<object[], object> root;

		/// <summary>Parses a row predicate; columns are looked up case-insensitively and an unknown one throws.</summary>
		public Expression(string text, ObjectDef def)
		{
			this.def = def;
			Lex(text);
			root = Or();
			if (pos < tok.Count) throw new FormatException("Expression '" + text + "': unexpected '" + tok[pos] + "'");
		}

		public bool Test(object[] row) { object v = root(row); return v is bool && (bool)v; }

		void Lex(string s)
		{
			int i = 0;
			while (i < s.Length)
			{
				char c = s[i];
				if (char.IsWhiteSpace(c)) { i++; continue; }
				if (c == '\'' || c == '"')
				{
					// A quote closes the literal only where an operator, a keyword or the end follows, so a quote
					// inside text taken from the data (a memo) stays part of the literal; ~ escapes as in PowerBuilder.
					var b = new StringBuilder("'");
					for (i++; i < s.Length; i++)
					{
						if (s[i] == '~' && i + 1 < s.Length) { b.Append(s[++i]); continue; }
						if (s[i] == c && Closes(s, i + 1)) break;
						b.Append(s[i]);
					}
					i++;
					tok.Add(b.ToString());
					continue;
				}
				int j = i;
				if (char.IsLetterOrDigit(c) || c == '_' || c == '.' || c > 127)
					while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] == '_' || s[j] == '.' || s[j] > 127)) j++;
				else if ((c == '<' || c == '>') && i + 1 < s.Length && (s[i + 1] == '=' || s[i + 1] == '>')) j += 2;
				else j++;
				tok.Add(s.Substring(i, j - i));
				i = j;
			}
		}

		static bool Closes(string s, int i)
		{
			while (i < s.Length && s[i] == ' ') i++;
			if (i >= s.Length || ")=<>,".IndexOf(s[i]) >= 0) return true;
			string rest = s.Substring(i).ToLowerInvariant();
			return (rest.StartsWith("and") && (rest.Length == 3 || !char.IsLetterOrDigit(rest[3])))
				|| (rest.StartsWith("or") && (rest.Length == 2 || !char.IsLetterOrDigit(rest[2])));
		}

		string Peek { get { return pos < tok.Count ? tok[pos].ToLowerInvariant() : ""; } }

		void Expect(string t)
		{
			if (Peek != t) throw new FormatException("Expression: '" + t + "' expected");
			pos++;
		}

		Func<object[], object> Or()
		{
			var l = And();
			while (Peek == "or") { pos++; var a = l; var b = And(); l = r => Bool(a(r)) || Bool(b(r)); }
			return l;
		}

		Func<object[], object> And()
		{
			var l = Not();
			while (Peek == "and") { pos++; var a = l; var b = Not(); l = r => Bool(a(r)) && Bool(b(r)); }
			return l;
		}

		Func<object[], object> Not()
		{
			if (Peek == "not") { pos++; var a = Not(); return r => !Bool(a(r)); }
			var l = Primary();
			string op = Peek;
			if (op == "=" || op == "<>" || op == "<" || op == ">" || op == "<=" || op == ">=")
			{
				pos++;
				var a = l; var b = Primary();
				return r => Compare(a(r), b(r), op);
			}
			return l;
		}

		static bool Bool(object v) { return v is bool && (bool)v; }

		static object Compare(object a, object b, string op)
		{
			if (a == null || b == null) return false;
			int c;
			if (a is double && b is double) c = ((double)a).CompareTo((double)b);
			else if (a is double || b is double)
			{
				double x, y;
				if (!double.TryParse(a.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out x)
					|| !double.TryParse(b.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out y)) return false;
				c = x.CompareTo(y);
			}
			else c = string.CompareOrdinal((string)a, (string)b);
			switch (op)
			{
				case "=": return c == 0;
				case "<>": return c != 0;
				case "<": return c < 0;
				case ">": return c > 0;
				case "<=": return c <= 0;
				default: return c >= 0;
			}
		}

		Func<object[], object> Primary()
		{
			if (pos >= tok.Count) throw new FormatException("Expression ends too early");
			string t = tok[pos++];
			if (t == "(") { var e = Or(); Expect(")"); return e; }
			if (t == "-") { var e = Primary(); return r => { object v = e(r); return v is double ? -(double)v : v; }; }
			if (t.StartsWith("'")) { string s = t.Substring(1); return r => s; }
			double d;
			if (char.IsDigit(t[0]) && double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return r => d;
			if (Peek == "(")
			{
				pos++;
				var args = new List<Func<object[], object>>();
				while (Peek != ")") { args.Add(Or()); if (Peek == ",") pos++; }
				pos++;
				return Function(t.ToLowerInvariant(), args);
			}
			int c = def.Index(t);
			return r => r[c];
		}

		/// <summary>
		/// Only these functions are known, and any other name throws while the expression is
		/// parsed. The real DataWindow expression language also offers functions such as Mid, Left,
		/// Right and Pos.
		/// </summary>
		static Func<object[], object> Function(string name, List<Func<object[], object>> a)
		{
			switch (name)
			{
				case "isnull": return r => a[0](r) == null;
				case "trim": return r => { object v = a[0](r); return v == null ? null : v.ToString().Trim(); };
				case "upper": return r => { object v = a[0](r); return v == null ? null : v.ToString().ToUpperInvariant(); };
				case "lower": return r => { object v = a[0](r); return v == null ? null : v.ToString().ToLowerInvariant(); };
				case "len": return r => { object v = a[0](r); return v == null ? null : (object)(double)v.ToString().Length; };
				case "string": return r => { object v = a[0](r); return v is double ? ((double)v).ToString(CultureInfo.InvariantCulture) : v; };
				case "long": case "integer": case "number": case "real": case "dec":
					return r => { object v = a[0](r); double x; return v is double ? v : v != null && double.TryParse(v.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out x) ? (object)x : null; };
			}
			throw new FormatException("Expression: unknown function '" + name + "'");
		}

		/// <summary>Parses a sort spec "col a|d {, col a|d}" into (column index, descending) pairs.</summary>
		public static List<KeyValuePair<int, bool>> SortSpec(string spec, ObjectDef def)
		{
			var keys = new List<KeyValuePair<int, bool>>();
			foreach (string part in (spec ?? "").Split(','))
			{
				string[] w = part.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (w.Length == 0) continue;
				keys.Add(new KeyValuePair<int, bool>(def.Index(w[0]), w.Length > 1 && w[1].ToLowerInvariant().StartsWith("d")));
			}
			return keys;
		}

		/// <summary>Compares two values of one column: nulls first, numbers numerically, text ordinally.</summary>
		public static int CompareValues(object a, object b)
		{
			if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
			if (a is double && b is double) return ((double)a).CompareTo((double)b);
			return string.CompareOrdinal(a.ToString(), b.ToString());
		}
	}
}
