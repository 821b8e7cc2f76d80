// Stand-in for Mono.Data.Sqlite (Mono's SQLite ADO.NET provider): connection, command and reader, over Microsoft.Data.Sqlite.
using System;
using Ms = Microsoft.Data.Sqlite;

namespace Mono.Data.Sqlite
{
    /// <summary>
    /// Unlike Mono.Data.Sqlite, this connection, its command and its reader do not derive from
    /// DbConnection, DbCommand or DbDataReader, so they cannot be passed where those base types are
    /// expected.
    /// </summary>
    public class SqliteConnection : IDisposable
    {
        internal readonly Ms.SqliteConnection inner;

        public SqliteConnection(string connectionString)
        {
            inner = new Ms.SqliteConnection(ToMicrosoft(connectionString));
        }

        public void Open() { inner.Open(); }
        public void Close() { inner.Close(); }
        public void Dispose() { inner.Dispose(); }
        public SqliteCommand CreateCommand() { return new SqliteCommand(null, this); }

        // Mono takes "URI=file:path" or "Data Source=path" (with extras such as "Version=3"); Microsoft.Data.Sqlite takes only "Data Source=path".
        static string ToMicrosoft(string s)
        {
            var b = new Ms.SqliteConnectionStringBuilder();
            foreach (string part in (s ?? "").Split(';'))
            {
                int eq = part.IndexOf('=');
                // Only URI, Data Source and Read Only are carried over; any other key, such as
                // Pooling or Password, is dropped and has no effect here.
                if (eq < 0) continue;
                string key = part.Substring(0, eq).Trim().ToLowerInvariant(), value = part.Substring(eq + 1).Trim();
                if (key == "uri") b.DataSource = value.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? value.Substring(7) : value.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? value.Substring(5) : value;
                else if (key == "data source" || key == "datasource") b.DataSource = value;
                else if (key == "read only" && value.Equals("true", StringComparison.OrdinalIgnoreCase)) b.Mode = Ms.SqliteOpenMode.ReadOnly;
            }
            return b.ToString();
        }
    }

    public class SqliteCommand : IDisposable
    {
        readonly Ms.SqliteCommand inner = new Ms.SqliteCommand();
        SqliteConnection connection;

        public SqliteCommand() { }
        public SqliteCommand(string commandText, SqliteConnection connection) { CommandText = commandText; Connection = connection; }

        public string CommandText { get { return inner.CommandText; } set { inner.CommandText = value; } }
        public SqliteConnection Connection { get { return connection; } set { connection = value; inner.Connection = value == null ? null : value.inner; } }

        public Ms.SqliteParameterCollection Parameters { get { return inner.Parameters; } }
        public SqliteDataReader ExecuteReader() { return new SqliteDataReader(inner.ExecuteReader()); }
        public int ExecuteNonQuery() { return inner.ExecuteNonQuery(); }
        public void Dispose() { inner.Dispose(); }
    }

    public class SqliteDataReader : IDisposable
    {
        readonly Ms.SqliteDataReader inner;

        internal SqliteDataReader(Ms.SqliteDataReader inner) { this.inner = inner; }

        public bool Read() { return inner.Read(); }
        public int GetOrdinal(string name) { return inner.GetOrdinal(name); }
        public int GetInt32(int i) { return inner.GetInt32(i); }
        public float GetFloat(int i) { return inner.GetFloat(i); }
        public bool GetBoolean(int i) { return inner.GetBoolean(i); }
        public string GetString(int i) { return inner.GetString(i); }
        public void Close() { inner.Close(); }
        public void Dispose() { inner.Dispose(); }
    }
}
