// Stand-in for System.Data.OleDb, which Mono does not implement: the members the plug-in calls,
// handed on to Npgsql (PostgreSQL stands in for the host's SQL Server). The OLE DB connection
// string is mapped to Npgsql's, "?" parameters become positional, NVARCHAR(MAX) becomes TEXT.
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;

namespace System.Data.OleDb
{
	/// <summary>
	/// Połączenie OLE DB przekazywane do Npgsql
	/// </summary>
	public class OleDbConnection : IDisposable
	{
		internal NpgsqlConnection m_Polaczenie;
		private bool m_bDMY = false;

		public OleDbConnection(string connectionString)
		{
			DbConnectionStringBuilder ole = new DbConnectionStringBuilder();
			ole.ConnectionString = connectionString;
			NpgsqlConnectionStringBuilder npg = new NpgsqlConnectionStringBuilder();
			object value;

			if (ole.TryGetValue("Data Source", out value))
				npg.Host = value.ToString();
			if (ole.TryGetValue("Initial Catalog", out value))
				npg.Database = value.ToString();
			if (ole.TryGetValue("User ID", out value))
				npg.Username = value.ToString();
			if (ole.TryGetValue("Password", out value))
				npg.Password = value.ToString();
			if (ole.TryGetValue("Connection Timeout", out value))
				npg.Timeout = Convert.ToInt32(value);
			// Polski język sesji SQL Servera czyta daty jako dzień-miesiąc-rok
			if (ole.TryGetValue("Current Language", out value))
				m_bDMY = string.Equals(value.ToString(), "Polish", StringComparison.OrdinalIgnoreCase);

			m_Polaczenie = new NpgsqlConnection(npg.ConnectionString);
		}

		public ConnectionState State
		{
			get { return m_Polaczenie.State; }
		}

		public void Open()
		{
			m_Polaczenie.Open();

			if (m_bDMY)
			{
				using (NpgsqlCommand comm = new NpgsqlCommand("SET DateStyle = ISO, DMY", m_Polaczenie))
					comm.ExecuteNonQuery();
			}
		}

		public void Close()
		{
			m_Polaczenie.Close();
		}

		public void Dispose()
		{
			m_Polaczenie.Dispose();
		}
	}

	/// <summary>
	/// Parametry polecenia; OLE DB wiąże je kolejno ze znakami "?"
	/// </summary>
	public class OleDbParameterCollection
	{
		internal List<object> m_Wartosci = new List<object>();

		public void AddWithValue(string parameterName, object value)
		{
			m_Wartosci.Add(value);
		}

		public void Clear()
		{
			m_Wartosci.Clear();
		}
	}

	/// <summary>
	/// Polecenie SQL wykonywane przez Npgsql
	/// </summary>
	public class OleDbCommand : IDisposable
	{
		public OleDbConnection Connection { get; set; }
		public string CommandText { get; set; }
		public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

		public OleDbCommand() : this(string.Empty, null)
		{
		}

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			CommandText = cmdText;
			Connection = connection;
		}

		/// <summary>
		/// Tworzy polecenie Npgsql: "?" poza literałami staje się @p1, @p2...; NVARCHAR(MAX) staje się TEXT
		/// </summary>
		private NpgsqlCommand Utworz()
		{
			StringBuilder sql = new StringBuilder();
			bool bLiteral = false;
			int n = 0;

			foreach (char c in Regex.Replace(CommandText, @"NVARCHAR\s*\(\s*MAX\s*\)", "TEXT", RegexOptions.IgnoreCase))
			{
				if (c == '\'')
					bLiteral = !bLiteral;

				if (c == '?' && !bLiteral)
					sql.Append("@p" + (++n));
				else
					sql.Append(c);
			}

			NpgsqlCommand comm = new NpgsqlCommand(sql.ToString(), Connection.m_Polaczenie);
			for (int i = 0; i < Parameters.m_Wartosci.Count; i++)
				comm.Parameters.AddWithValue("p" + (i + 1), Parameters.m_Wartosci[i] ?? DBNull.Value);

			return comm;
		}

		public object ExecuteScalar()
		{
			using (NpgsqlCommand comm = Utworz())
				return comm.ExecuteScalar();
		}

		public OleDbDataReader ExecuteReader()
		{
			return new OleDbDataReader(Utworz().ExecuteReader());
		}

		public void Dispose()
		{
		}
	}

	/// <summary>
	/// Czytnik wyników polecenia
	/// </summary>
	public class OleDbDataReader : IDisposable
	{
		private NpgsqlDataReader m_Czytnik;

		internal OleDbDataReader(NpgsqlDataReader czytnik)
		{
			m_Czytnik = czytnik;
		}

		public int FieldCount
		{
			get { return m_Czytnik.FieldCount; }
		}

		public bool Read()
		{
			return m_Czytnik.Read();
		}

		public string GetString(int i)
		{
			return m_Czytnik.GetString(i);
		}

		public object GetValue(int i)
		{
			return m_Czytnik.GetValue(i);
		}

		public int GetValues(object[] values)
		{
			return m_Czytnik.GetValues(values);
		}

		public Type GetFieldType(int i)
		{
			return m_Czytnik.GetFieldType(i);
		}

		public void Close()
		{
			m_Czytnik.Close();
		}

		public void Dispose()
		{
			m_Czytnik.Dispose();
		}
	}
}
