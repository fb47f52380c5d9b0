// Stand-in for the Sybase DataWindow control: reads the DataWindow object definitions from the plain text
// .pbl files (see data/yuritdw.pbl for the format) in the program folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Sybase.DataWindow
{
	/// <summary>A column (Kind "string" or "number") or a graphic object (text, graph, line...).
	/// On/Off: the values of a check box column (checkbox=ON/OFF).</summary>
	internal class ColumnDef
	{
		public string Name, Kind = "string", Head, Over, Initial, On, Off;
		public bool Hidden, Protect;
		public bool IsNumber { get { return Kind == "number"; } }

		public object Convert(object v)
		{
			if (v == null) return null;
			if (IsNumber)
			{
				if (v is double) return v;
				string s = ((string)v).Trim();
				if (s == "") return null;
				return double.Parse(s, NumberStyles.Any, CultureInfo.InvariantCulture);
			}
			return v is double ? ((double)v).ToString("R", CultureInfo.InvariantCulture) : v;
		}
	}

	internal class ObjectDef
	{
		public string Name = "";
		public bool Update;
		public readonly List<ColumnDef> Columns = new List<ColumnDef>();
		public readonly List<ColumnDef> Gobs = new List<ColumnDef>();
		public Dictionary<string, ObjectDef> Library = new Dictionary<string, ObjectDef>(StringComparer.OrdinalIgnoreCase);

		public int Find(string column)
		{
			if (column != null)
			{
				column = column.Trim();
				for (int i = 0; i < Columns.Count; i++)
					if (string.Equals(Columns[i].Name, column, StringComparison.OrdinalIgnoreCase)) return i;
			}
			return -1;
		}

		public int Index(string column)
		{
			int i = Find(column);
			if (i < 0) throw new ArgumentException("Column '" + column + "' is not in DataWindow object '" + Name + "'", "column");
			return i;
		}

		public ColumnDef Gob(string name)
		{
			int i = Find(name);
			if (i >= 0) return Columns[i];
			return Gobs.Find(g => string.Equals(g.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		public object[] NewValues()
		{
			var v = new object[Columns.Count];
			for (int i = 0; i < v.Length; i++) if (Columns[i].Initial != null) v[i] = Columns[i].Convert(Columns[i].Initial);
			return v;
		}

		public ObjectDef Child(string column)
		{
			ObjectDef d;
			Library.TryGetValue(Name + "." + Columns[Index(column)].Name, out d);
			if (d == null) throw new ArgumentException("Column '" + column + "' of '" + Name + "' has no drop-down child", "column");
			return d;
		}
	}

	internal static class Library
	{
		static readonly Dictionary<string, Dictionary<string, ObjectDef>> files = new Dictionary<string, Dictionary<string, ObjectDef>>(StringComparer.OrdinalIgnoreCase);

		/// <summary>Finds an object in the libraries named by libraryList (file names only: the folders are
		/// the program's), then in any other .pbl of the program folder; throws when there is none.</summary>
		public static ObjectDef Find(string libraryList, string name)
		{
			var dirs = new List<string>();
			try { dirs.Add(Application.StartupPath); } catch { }
			dirs.Add(Path.GetDirectoryName(typeof(Library).Assembly.Location));
			var paths = new List<string>();
			foreach (string lib in (libraryList ?? "").Split(';', ','))
			{
				string file = lib.Trim().Replace('\\', '/');
				file = file.Substring(file.LastIndexOf('/') + 1);
				if (file != "") foreach (string d in dirs) paths.Add(Path.Combine(d, file));
			}
			foreach (string d in dirs) if (Directory.Exists(d)) paths.AddRange(Directory.GetFiles(d, "*.pbl"));
			foreach (string p in paths)
			{
				var lib = Load(p);
				ObjectDef def;
				if (lib != null && lib.TryGetValue(name.Trim(), out def)) return def;
			}
			throw new ArgumentException("DataWindow object '" + name + "' is not in library '" + libraryList + "'", "DataWindowObject");
		}

		/// <summary>
		/// Reads a line-based text format: an object line followed by that object's column and
		/// graphic lines. Real PowerBuilder .pbl libraries are binary files and cannot be read this
		/// way.
		/// </summary>
		static Dictionary<string, ObjectDef> Load(string path)
		{
			lock (files)
			{
				Dictionary<string, ObjectDef> lib;
				if (files.TryGetValue(path, out lib)) return lib;
				if (!File.Exists(path)) return null;
				lib = new Dictionary<string, ObjectDef>(StringComparer.OrdinalIgnoreCase);
				ObjectDef obj = null;
				foreach (string line in File.ReadAllLines(path))
				{
					var t = new List<string>();
					foreach (Match m in Regex.Matches(line, "\\w+=\"[^\"]*\"|\\S+")) t.Add(m.Value.Replace("\"", ""));
					if (t.Count < 2 || t[0].StartsWith("#")) continue;
					if (t[0] == "object")
					{
						obj = new ObjectDef { Name = t[1], Library = lib, Update = t.Contains("update") };
						lib[t[1]] = obj;
						continue;
					}
					var c = new ColumnDef { Name = t[1], Kind = t[0] == "column" && t.Count > 2 ? t[2] : t[0] };
					foreach (string o in t)
					{
						int eq = o.IndexOf('=');
						string key = eq < 0 ? o : o.Substring(0, eq), val = eq < 0 ? null : o.Substring(eq + 1);
						if (key == "hidden") c.Hidden = true;
						else if (key == "protect") c.Protect = true;
						else if (key == "head") c.Head = val;
						else if (key == "over") c.Over = val;
						else if (key == "initial") c.Initial = val;
						else if (key == "checkbox") { c.On = val.Split('/')[0]; c.Off = val.Substring(c.On.Length).TrimStart('/'); }
					}
					if (t[0] == "column") obj.Columns.Add(c); else obj.Gobs.Add(c);
				}
				return files[path] = lib;
			}
		}

		/// <summary>Builds an object from DataWindow source syntax (Create): its columns and named texts.</summary>
		public static ObjectDef Parse(string syntax)
		{
			// Takes only column types and names, plus the names of text, compute, line, ellipse,
			// graph, rectangle and bitmap objects, and drops every other attribute. A real Create
			// builds the whole object, layout included, from the syntax.
			var def = new ObjectDef { Name = "" };
			foreach (Match m in Regex.Matches(syntax, @"column\s*=\s*\(\s*type\s*=\s*(\w+)(\([^)]*\))?[^)]*?\bname\s*=\s*(\w+)", RegexOptions.IgnoreCase))
				def.Columns.Add(new ColumnDef { Name = m.Groups[3].Value, Kind = m.Groups[1].Value.ToLower().StartsWith("char") ? "string" : "number" });
			foreach (Match m in Regex.Matches(syntax, @"\b(text|compute|line|ellipse|graph|rectangle|bitmap)\s*\(([^'()]|'[^']*')*?\bname\s*=\s*(\w+)", RegexOptions.IgnoreCase))
				def.Gobs.Add(new ColumnDef { Name = m.Groups[3].Value, Kind = m.Groups[1].Value.ToLower() });
			return def;
		}
	}
}
