/*
 * Opens two SQLite databases through DbAccess, the main game data and a ban-word list, and shares
 * them through a lazily created singleton. For each database, the copy under
 * persistentDataPath/ssm/ResourcesBundles/db is used if that file exists. Otherwise a file of the
 * same kind at the persistentDataPath root is opened.
 */
using UnityEngine;
using System.IO;
public class DbReaderMgr
{
    static DbReaderMgr _inst = null;
    public string mDbName = string.Empty;

    public DbAccess theDB;
    public DbAccess banwords;
    public bool openError;

    public bool is_debug = true;
    string db_path_cur = string.Empty;
    public static DbReaderMgr Inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = new DbReaderMgr();
                // openDB returns true on every path shown, so openError stays false here. The
                // databases are opened once, on the first read of Inst.
                _inst.openError = !_inst.openDB();
            }
            return _inst;
        }
    }
    /// <summary>
    /// 连接到数据库
    /// sqlite的连接规定"URI=文件路径"
    /// </summary>
    private bool openDB()
    {
        db_path_cur = string.Empty;
        // An empty name falls back to bsBaseGameData, so a caller can set mDbName before the first
        // open to choose a different main database file.
        if (mDbName == string.Empty)
        {
            mDbName = "bsBaseGameData";
        }

    	db_path_cur = Application.persistentDataPath + "/ssm/ResourcesBundles/db/" + mDbName + ".db";
        if(System.IO.File.Exists(db_path_cur))
        {
            theDB = new DbAccess("URI=file:" + db_path_cur);
            Debuger.Log(string.Format("db online load success={0}", db_path_cur));
        }
        else
        {
            string db_path = Application.persistentDataPath + "/bsBaseGameData.db";

            theDB = new DbAccess("URI=file:" + db_path);
            Debuger.Log(string.Format("db local load success={0}", db_path));
        }

        // mDbName is overwritten here and still holds BanWords after openDB returns.
        mDbName = "BanWords";
        db_path_cur = Application.persistentDataPath + "/ssm/ResourcesBundles/db/" + mDbName + ".db";

        if (System.IO.File.Exists(db_path_cur))
        {
            banwords = new DbAccess("URI=file:" + db_path_cur);
            Debuger.Log(string.Format("db online load success={0}", db_path_cur));
        }
        else
        {
            string sDb = Application.persistentDataPath + "/BanWords.db";

		
            banwords = new DbAccess("URI=file:" + sDb);
            Debuger.Log(string.Format("db local load success={0}", sDb));
        }

        Debuger.LogWarning("到前的数据库为：" + db_path_cur);
        return true;
    }  

    void OnDestroy()
    {
        if (theDB != null)
        {
            theDB.CloseSqlConnection();
            theDB = null;
        }
        // Clearing the singleton lets the next read of Inst build a new instance and open the
        // databases again.
        _inst = null;
    }

    void Awake()
    {
        _inst = this;
        openDB();
    }

	void Update () 
    {
	
	}
}
