using System;
using Mono.Data.Sqlite;

/// <summary>
/// The game's SQLite helper: one open connection per instance, given a Mono-style connection string
/// ("URI=file:path"). Readers handed out must be disposed by the caller before the next command.
/// </summary>
public class DbAccess
{
    SqliteConnection dbConnection;

    public DbAccess(string connectionString)
    {
        dbConnection = new SqliteConnection(connectionString);
        dbConnection.Open();
    }

    /// <summary>
    /// Every row and column of one table. The name is quoted as an identifier, so it cannot carry
    /// other SQL.
    /// </summary>
    public SqliteDataReader ReadFullTable(string tableName)
    {
        // The command is left open: disposing it would close the reader it returns.
        SqliteCommand cmd = dbConnection.CreateCommand();
        cmd.CommandText = "SELECT * FROM " + QuoteName(tableName);
        return cmd.ExecuteReader();
    }

    /// <summary>
    /// Adds one row. Each value comes as an SQL literal, as the callers write it: a number, or text in
    /// single quotes with inner quotes doubled ('it''s'); it is bound as a parameter, not put in the SQL.
    /// </summary>
    public int InsertInto(string tableName, string[] values)
    {
        using (SqliteCommand cmd = dbConnection.CreateCommand())
        {
            string[] names = new string[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                names[i] = "@p" + i;
                string v = values[i];
                bool quoted = v.Length >= 2 && v[0] == '\'' && v[v.Length - 1] == '\'';
                cmd.Parameters.AddWithValue(names[i], quoted ? (object)v.Substring(1, v.Length - 2).Replace("''", "'") : v);
            }
            cmd.CommandText = "INSERT INTO " + QuoteName(tableName) + " VALUES (" + string.Join(", ", names) + ")";
            return cmd.ExecuteNonQuery();
        }
    }

    public void CloseSqlConnection()
    {
        if (dbConnection != null)
        {
            dbConnection.Close();
            dbConnection.Dispose();
            dbConnection = null;
        }
    }

    static string QuoteName(string name)
    {
        return "\"" + name.Replace("\"", "\"\"") + "\"";
    }
}
