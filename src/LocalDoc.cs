/*
 * Persists per-player settings as a flat string-to-string dictionary in a JSON text file under
 * Unity's temporary cache path. load must run first: it builds the file path from the player id,
 * creates the file if absent, and replaces the in-memory data with the file's contents. The typed
 * Set and Get methods only read or change the dictionary, keyed by the enum member's name. Nothing
 * reaches disk until save rewrites the whole file. List values are stored as one comma-joined
 * string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// 本地数据存储
/// </summary>
public class LocalDoc 
{
    /// <summary>
    /// File name prefix: player "42" gives &lt;temporaryCachePath&gt;/LocalDoc_42.txt.
    /// </summary>
    const string filePath = "LocalDoc";

    const char keyValueSplit = ':';
    /// <summary>
    /// Separator for list values; an element that itself contains a comma comes back as two
    /// elements.
    /// </summary>
    const char ValueSplitPriority1 = ',';
    /// <summary>
    /// Stays empty until load sets it, so save does nothing before the first load.
    /// </summary>
    string docPath = string.Empty;

    /// <summary>
    /// Stored keys are these member names, not their numbers, so renaming a member loses access to
    /// its saved value, while renumbering it does not.
    /// </summary>
    public enum enKey
    {
        LoaclDocKey_None = 0,
        banmabanma = 1,
        Rune = 2,
        Artifact =3,
        Attendant = 4,
        PlayerID = 5,
        serverId = 6,
        pvpBestRank=7,
        battleArrayBattleItem=8,
        panelBattleMapStarTotal=9,
        guildPresentLog=10,
        guildInfoLog=11,
        guildMessageRedDot=12,
        factoryItemRedDot=13,
        factoryItemStudyRedDot=14,
        usebattleItem=15,
        IAPReceipt = 16,
        LoaclDocKey_Max = 17,
        LocalDragAttackState = 18,
        LocalOreNewChangeGate =19,
        LocalPVPSeasonNew = 20,
        localOreNewMyGate = 21,
        localBattleArrayPressLongTimes = 22,
        localLeveldifficultyBtnNews =23,
        localLevelInfernalBtnNews   =24,
        localpaiqianFortList =25,
        localmineNewRecord=26,
        factorySelectOkey=27
    };

    static LocalDoc _instance = null;

    Dictionary<string, string> _data;

    public static LocalDoc instance
    {
        get {

            if (null == _instance)
            {
                _instance = new LocalDoc();
                // _data is created only here, so a LocalDoc built with new outside this getter has
                // a null dictionary.
                _instance._data = new Dictionary<string, string>();
            }

            return _instance;
        }
    }

    public void save()
    {

        if (docPath == string.Empty)
            return;

        // File.CreateText overwrites the file, so each save replaces all earlier content with the
        // current dictionary.
        StreamWriter sw = File.CreateText(docPath);

        if (null != sw)
        {
            string _saveText = LitJson.JsonMapper.ToJson(_data);

            sw.WriteLine(_saveText);

           
            sw.Close();
        }


    }

    public void load(string playerId)
    {
        

        docPath = string.Format("{0}/{1}_{2}.txt" , Application.temporaryCachePath , filePath , playerId);

        FileStream fs = null;

        if ( File.Exists(docPath) )
        {
            fs = File.Open(docPath, FileMode.Open );
        }
        else
        {
            // A missing file is created empty, so the first load for a player yields an empty
            // dictionary.
            fs = File.Open(docPath, FileMode.CreateNew);
        }

        if ( null != fs )
        {

            byte[] data = new byte[fs.Length];

            fs.Read(data , 0 , (int)fs.Length );

            string materialsMessage = Encoding.Default.GetString(data);

            // Clearing before parsing means that loading another player drops the previous
            // player's unsaved values.
            _data.Clear();

            if (string.IsNullOrEmpty(materialsMessage) == false)
            {
                System.Collections.IDictionary dDictionaryInJST = (System.Collections.IDictionary)MiniJSON.Json.Deserialize(materialsMessage);               

                foreach(System.Collections.DictionaryEntry pair in dDictionaryInJST)
                {
                    // Each JSON value is cast to string, so a non-string value in the file throws
                    // InvalidCastException.
                    _data.Add((string)pair.Key, (string)pair.Value);
                }

               
            }

            fs.Close();

        }


    }

    public void SetString(enKey key, string value)
    {
        if (this._data.ContainsKey(key.ToString()))
        {
            this._data[key.ToString()] = value;
        }
        else
        {
            this._data.Add(key.ToString(), value);
        }
    }

    public string GetString(enKey key , string defaultStr = "")
    {
        if (this._data.ContainsKey(key.ToString()))
        {
            return this._data[key.ToString()];
        }
        else
        {
            return defaultStr;
        }
    }

    public void SetStrings(enKey key, List<string> value)
    {
        // A null or empty list removes the key rather than storing an empty string, so GetStrings
        // and GetInts then return an empty list.
        if(value == null || value.Count == 0)
        {
            if (this._data.ContainsKey(key.ToString()))
            {
                this._data.Remove(key.ToString());
            }
            return;
        }

        string tempValue = string.Empty;
        // Example: ["a","b","c"] becomes "a,b,c", with no separator after the last item.
        for (int i = 0; i < value.Count; i++)
        {
            tempValue += value[i].ToString();
            if (i != value.Count - 1)
	        {
                tempValue += ValueSplitPriority1;
	        }
        }

        if (this._data.ContainsKey(key.ToString()))
        {
            this._data[key.ToString()] = tempValue;
        }
        else
        {
            this._data.Add(key.ToString(), tempValue);
        }
    }

    public List<string> GetStrings(enKey key)
    {
        List<string> res = new List<string>();

        if (this._data.ContainsKey(key.ToString()))
        {
            string temp = this._data[key.ToString()];
            // A stored empty string splits into one empty element, so in that case the result is a
            // one-item list.
            string[] tt = temp.Split(ValueSplitPriority1);

            for (int i = 0; i < tt.Length; i++)
            {
                res.Add(tt[i]);
            }
            return res;
        }
        else
        {
            return res;
        }
    }

    public void SetInt(enKey key, int value)
    {
        if (this._data.ContainsKey(key.ToString()))
        {
            this._data[key.ToString()] = value.ToString();
        }
        else
        {
            this._data.Add(key.ToString(), value.ToString());
        }
    }

    public int GetInt(enKey key , int defaultNum = 0)
    {
        int newValue = defaultNum;
        if (this._data.ContainsKey(key.ToString()))
        {
            // int.TryParse writes 0 when it fails, so a stored non-number returns 0 rather than
            // defaultNum; only a missing key yields defaultNum.
            int.TryParse(this._data[key.ToString()], out newValue);
        }
        return newValue;

    }

    public void SetInts(enKey key, List<int> value)
    {
        if (value == null || value.Count == 0)
        {
            if (this._data.ContainsKey(key.ToString()))
            {
                this._data.Remove(key.ToString());
            }
            return;
        }

        string tempValue = string.Empty;
        // Example: [3,7,12] is stored as "3,7,12".
        for (int i = 0; i < value.Count; i++)
        {
            tempValue += value[i].ToString();
            if (i != value.Count - 1)
            {
                tempValue += ValueSplitPriority1;
            }
        }

        if (this._data.ContainsKey(key.ToString()))
        {
            this._data[key.ToString()] = tempValue;
        }
        else
        {
            this._data.Add(key.ToString(), tempValue);
        }
    }

    public List<int> GetInts(enKey key)
    {
        List<int> res = new List<int>();
        if (this._data.ContainsKey(key.ToString()))
        {
            string temp = this._data[key.ToString()];
            string[] tt = temp.Split(ValueSplitPriority1);

            for (int i = 0; i < tt.Length; i++)
            {
                int tempInt = 0;
                // Pieces that don't parse become 0, so the list length matches the number of
                // comma-separated pieces.
                int.TryParse(tt[i], out tempInt);
                res.Add(tempInt);
            }
            return res;
        }
        else
        {
            return res;
        }
    }
}
