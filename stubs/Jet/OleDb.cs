// Stand-in for the Jet/ACE OLE DB provider (System.Data.OleDb with Microsoft.Jet.OLEDB.4.0 /
// Microsoft.ACE.OLEDB.12.0), which Mono does not have. An .mdb named by "Data Source" is an SQLite file
// opened through Mono.Data.Sqlite (JetSql.cs turns the Access SQL the code sends into SQLite SQL);
// Excel and "HTML Import" sources are read into memory tables (JetImport.cs). Only the members the code uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public delegate void OleDbInfoMessageEventHandler(object sender, OleDbInfoMessageEventArgs e);

	public sealed class OleDbInfoMessageEventArgs : EventArgs
	{
	}

	public static class OleDbSchemaGuid
	{
		public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
	}

	public sealed class OleDbConnection : Component
	{
		internal SqliteConnection db;		// an .mdb (SQLite file)
		internal DataSet sheets;			// sheets or tables of an Excel / HTML file
		public event OleDbInfoMessageEventHandler InfoMessage;

		public OleDbConnection() { }
		public OleDbConnection(string connectionString) { ConnectionString = connectionString; }

		public string ConnectionString { get; set; }

		public ConnectionState State
		{
			get { return db != null || sheets != null ? ConnectionState.Open : ConnectionState.Closed; }
		}

		public void Open()
		{
			if (State == ConnectionState.Open)
				throw new InvalidOperationException("연결이 닫혀 있지 않습니다. 연결의 현재 상태는 열림입니다.");
			Dictionary<string, string> keys = JetSql.ParseConnectionString(ConnectionString);
			string source, ext;
			keys.TryGetValue("data source", out source);
			keys.TryGetValue("extended properties", out ext);
			if (String.IsNullOrEmpty(source))
				throw new InvalidOperationException("ConnectionString 속성이 초기화되지 않았습니다.");
			string path = JetSql.FilePath(source);
			ext = ext ?? "";
			if (ext.IndexOf("excel", StringComparison.OrdinalIgnoreCase) >= 0 || ext.IndexOf("html", StringComparison.OrdinalIgnoreCase) >= 0)
			{
				sheets = JetImport.Load(path, ext);
				return;
			}
			if (!File.Exists(path))
				throw new FileNotFoundException("'" + path + "' 파일을 찾을 수 없습니다.", path);
			SqliteConnection c = new SqliteConnection("Data Source=" + path + ";FailIfMissing=True");
			c.Open();
			using (SqliteCommand pragma = new SqliteCommand("PRAGMA busy_timeout = 15000", c))
				pragma.ExecuteNonQuery();
			db = c;
		}

		public void Close()
		{
			if (db != null)
				db.Dispose();
			db = null;
			sheets = null;
		}

		protected override void Dispose(bool disposing)
		{
			Close();
			base.Dispose(disposing);
		}

		// Tables of the open source: sheets ("Sheet1$") or HTML tables, or the tables of an .mdb.
		public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
		{
			if (State != ConnectionState.Open)
				throw new InvalidOperationException("연결이 닫혀 있습니다.");
			DataTable t = new DataTable("Tables");
			foreach (string c in new string[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE" })
				t.Columns.Add(c, typeof(string));
			List<string> names = new List<string>();
			if (sheets != null)
				foreach (DataTable s in sheets.Tables)
					names.Add(s.TableName);
			else
				using (SqliteCommand c = new SqliteCommand("select name from sqlite_master where type = 'table' and name not like 'sqlite%'", db))
				using (SqliteDataReader r = c.ExecuteReader())
					while (r.Read())
						names.Add(r.GetString(0));
			names.Sort(StringComparer.Ordinal);
			foreach (string n in names)
				t.Rows.Add(null, null, n, "TABLE");
			return t;
		}
	}

	public sealed class OleDbParameter
	{
		public OleDbParameter() { }
		public OleDbParameter(string name, object value) { ParameterName = name; Value = value; }
		public string ParameterName { get; set; }
		public object Value { get; set; }
	}

	public sealed class OleDbParameterCollection
	{
		internal readonly List<OleDbParameter> list = new List<OleDbParameter>();
		public int Count { get { return list.Count; } }
		public OleDbParameter Add(OleDbParameter p) { list.Add(p); return p; }
		public OleDbParameter Add(string name, object value) { return Add(new OleDbParameter(name, value)); }
		public OleDbParameter AddWithValue(string name, object value) { return Add(new OleDbParameter(name, value)); }
	}

	public sealed class OleDbCommand : Component
	{
		public OleDbCommand() { }
		public OleDbCommand(string cmdText, OleDbConnection connection) { CommandText = cmdText; Connection = connection; }

		public string CommandText { get; set; }
		public OleDbConnection Connection { get; set; }
		public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

		public int ExecuteNonQuery()
		{
			// On an Excel or HTML source nothing runs and -1 comes back here, where the Jet
			// provider runs INSERT and UPDATE against an Excel sheet.
			if (Open().sheets != null)
				return -1;
			using (SqliteCommand c = Prepare())
				return c.ExecuteNonQuery();
		}

		public object ExecuteScalar()
		{
			List<object[]> rows = Run().Rows;
			return rows.Count == 0 ? null : rows[0][0];
		}

		public OleDbDataReader ExecuteReader()
		{
			return Run();
		}

		OleDbConnection Open()
		{
			if (Connection == null || Connection.State != ConnectionState.Open)
				throw new InvalidOperationException("연결이 닫혀 있습니다.");
			return Connection;
		}

		SqliteCommand Prepare()
		{
			int markers;
			SqliteCommand c = new SqliteCommand(JetSql.Translate(CommandText, out markers), Connection.db);
			if (Parameters.Count < markers)
				throw new InvalidOperationException("하나 이상의 필수 매개 변수에 값이 주어지지 않았습니다.");
			for (int i = 0; i < markers; i++)
				c.Parameters.Add(new SqliteParameter("@p" + i, JetSql.ToSqlite(Parameters.list[i].Value)));
			return c;
		}

		// Rows are read at once, so a "reader" holds no lock on the file while others write to it.
		internal OleDbDataReader Run()
		{
			if (Open().sheets != null)
				return JetImport.Select(Connection.sheets, CommandText);
			OleDbDataReader result = new OleDbDataReader();
			using (SqliteCommand c = Prepare())
			using (SqliteDataReader r = c.ExecuteReader())
			{
				for (int i = 0; i < r.FieldCount; i++)
					result.Names.Add(r.GetName(i));
				while (r.Read())
				{
					object[] row = new object[r.FieldCount];
					for (int i = 0; i < row.Length; i++)
						row[i] = JetSql.FromSqlite(r.IsDBNull(i) ? DBNull.Value : r.GetValue(i));
					result.Rows.Add(row);
				}
			}
			return result;
		}
	}

	public sealed class OleDbDataReader : IDisposable
	{
		internal readonly List<string> Names = new List<string>();
		internal readonly List<object[]> Rows = new List<object[]>();
		int pos = -1;

		public bool HasRows { get { return Rows.Count > 0; } }
		public bool Read() { return ++pos < Rows.Count; }
		public object GetValue(int i) { return Rows[pos][i]; }
		public object this[int i] { get { return GetValue(i); } }
		public bool IsDBNull(int i) { return GetValue(i) == DBNull.Value; }
		/// <summary>
		/// GetInt32 and GetDouble convert whatever the cell holds, such as the string "12", where
		/// OleDbDataReader throws InvalidCastException unless the column already has that type.
		/// </summary>
		public int GetInt32(int i) { return Convert.ToInt32(GetValue(i)); }
		public double GetDouble(int i) { return Convert.ToDouble(GetValue(i)); }
		public string GetString(int i)
		{
			object v = GetValue(i);
			if (v == DBNull.Value)
				throw new InvalidCastException("DBNull 값은 String 형식으로 변환할 수 없습니다.");
			// A number becomes text here, where OleDbDataReader.GetString throws
			// InvalidCastException for a column that isn't a string.
			return Convert.ToString(v);
		}
		public bool IsClosed { get; private set; }
		public void Close() { pos = Rows.Count; IsClosed = true; }
		public void Dispose() { Close(); }

		internal DataTable ToTable()
		{
			// Every column is typed object, so filled tables get object columns too, unlike a
			// DataAdapter fill, which uses the provider's types.
			DataTable t = new DataTable("Table");
			foreach (string n in Names)
				t.Columns.Add(n, typeof(object));
			foreach (object[] r in Rows)
				t.Rows.Add(r);
			return t;
		}
	}

	public sealed class OleDbDataAdapter : Component
	{
		readonly OleDbCommand command;

		public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
		{
			command = new OleDbCommand(selectCommandText, selectConnection);
		}

		public int Fill(DataSet dataSet)
		{
			DataTable src = Read();
			return Fill(dataSet.Tables.Contains("Table") ? dataSet.Tables["Table"] : dataSet.Tables.Add("Table"), src);
		}

		public int Fill(DataTable dataTable)
		{
			return Fill(dataTable, Read());
		}

		int Fill(DataTable dataTable, DataTable src)
		{
			foreach (DataColumn c in src.Columns)
				if (!dataTable.Columns.Contains(c.ColumnName))
					dataTable.Columns.Add(c.ColumnName, c.DataType);
			foreach (DataRow r in src.Rows)
				dataTable.Rows.Add(r.ItemArray);
			return src.Rows.Count;
		}

		public DataTable FillSchema(DataTable dataTable, SchemaType schemaType)
		{
			// schemaType is ignored and all rows are read; only names come back, typed object,
			// without the keys, AllowDBNull or MaxLength that FillSchema sets.
			foreach (DataColumn c in Read().Columns)
				if (!dataTable.Columns.Contains(c.ColumnName))
					dataTable.Columns.Add(c.ColumnName, c.DataType);
			return dataTable;
		}

		// Like a DataAdapter, opens a closed connection for the read and closes it again.
		DataTable Read()
		{
			OleDbConnection c = command.Connection;
			bool wasClosed = c != null && c.State == ConnectionState.Closed;
			if (wasClosed)
				c.Open();
			try { return command.Run().ToTable(); }
			finally { if (wasClosed) c.Close(); }
		}
	}
}
