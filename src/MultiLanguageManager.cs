/*
 * Stores localized texts by key, each entry holding a Chinese and an English string, and returns
 * the one that matches the current language. A lazily created singleton owns the dictionary.
 * Callers fill it through addData, pick a language with SetLanguage, then read texts with GetStr,
 * which returns the key itself when no entry exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class MulitLanguage
{
    public string Chinese = string.Empty;
    public string English = string.Empty;
}

public class MultiLanguageManager
{
    public enum languageType
    {
        E_Chinese = 0,
        E_English = 1,
    }
    public languageType _curLan = languageType.E_Chinese;
    
    public Dictionary<string, MulitLanguage> _dicData;
    static private MultiLanguageManager _ins = null;
    /// <summary>
    /// The first call creates the dictionary and sets Chinese before returning, so addData and
    /// GetStr never see a null dictionary.
    /// </summary>
    public static MultiLanguageManager ins()
    {
        if(_ins == null)
        {
            _ins = new MultiLanguageManager();
            _ins._dicData = new Dictionary<string, MulitLanguage>();
            _ins.SetLanguage(languageType.E_Chinese);
        }
        return _ins;
    }
    public void SetLanguage(languageType lan)
    {
        _curLan = lan;
    }

    /// <summary>
    /// A duplicate key overwrites the existing entry, logs an error and returns false; only a new
    /// key returns true.
    /// </summary>
    public bool addData(string key, MulitLanguage data)
    {
        if(_dicData.ContainsKey(key))
        {
            _dicData[key] = data;
            Debuger.LogError(string.Format("multi language error key1 = {0}",key));
        }
        else
        {
            _dicData.Add(key, data);
            return true;
        }
        return false;
    }

    public string GetStr(string key)
    {
        // Fallback value: a missing key, or a language with no case, yields the key text
        // unchanged.
        string tStr = key;

        switch (_curLan)
        {
            case languageType.E_Chinese:
                {
                    if (_dicData.ContainsKey(key))
                        return _dicData[key].Chinese;
                    break;
                }
            case languageType.E_English:
                {
                    if (_dicData.ContainsKey(key))
                        return _dicData[key].English;
                    break;
                }
            default:
                {
                    break;
                }
        }
        return tStr;
    }
}
