using System.IO;
using Microsoft.Data.Sqlite;

/// <summary>
/// The host's part: turns the shipped SQL text (Data/bsBaseGameData.sql, Data/BanWords.sql) into the two
/// SQLite files the game opens. Build them into Application.dataPath + "/assets", where AppInst.Start copies
/// them from (jar:file://&lt;dataPath&gt;!/assets/) into persistentDataPath for DbReaderMgr; or straight into
/// persistentDataPath, which DbReaderMgr opens.
/// </summary>
public static class GameDataFiles
{
    public static readonly string[] Names = { "bsBaseGameData", "BanWords" };

    /// <summary>
    /// Writes outDir/&lt;name&gt;.db from sqlDir/&lt;name&gt;.sql for the databases named (both game databases when none
    /// is named; "LocalConfig" is the replay database that ships in StreamingAssets), replacing older files.
    /// </summary>
    public static void Build(string sqlDir, string outDir, params string[] names)
    {
        Directory.CreateDirectory(outDir);
        foreach (string name in names.Length > 0 ? names : Names)
        {
            string dbPath = Path.Combine(outDir, name + ".db");
            if (File.Exists(dbPath))
                File.Delete(dbPath);
            // No pooling, so the file is closed once the connection is disposed.
            SqliteConnectionStringBuilder cs = new SqliteConnectionStringBuilder { DataSource = dbPath, Pooling = false };
            using (SqliteConnection conn = new SqliteConnection(cs.ToString()))
            {
                conn.Open();
                using (SqliteCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = File.ReadAllText(Path.Combine(sqlDir, name + ".sql"));
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
