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
    /// Adds one row. Each value is an SQL literal as the callers write it: a number, or text in
    /// single quotes with inner quotes doubled ('it''s').
    /// </summary>
    public int InsertInto(string tableName, string[] values)
    {
        using (SqliteCommand cmd = dbConnection.CreateCommand())
        {
            cmd.CommandText = "INSERT INTO " + QuoteName(tableName) + " VALUES (" + string.Join(", ", values) + ")";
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
