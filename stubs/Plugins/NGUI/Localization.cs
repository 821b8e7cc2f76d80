// Stand-in for NGUI: Localization, key-to-text tables per language, loaded from CSV text.
using System.Collections.Generic;
using UnityEngine;

public static class Localization
{
	static string[] mLanguages;
	static Dictionary<string, string[]> mTable = new Dictionary<string, string[]>();
	static int mIndex;

	// Language names from the CSV header; null until something is loaded.
	public static string[] knownLanguages
	{
		get { return mLanguages; }
	}

	public static string language
	{
		get { return mLanguages != null && mLanguages.Length > 0 ? mLanguages[mIndex] : null; }
		set
		{
			if (mLanguages == null) return;
			int i = System.Array.IndexOf(mLanguages, value);
			if (i >= 0) mIndex = i;
		}
	}

	public static bool LoadCSV(TextAsset asset)
	{
		return asset != null && LoadCSV(asset.text);
	}

	// First line "KEY,Lang1,Lang2,..."; each further line "key,text1,text2,...". Commas end fields.
	public static bool LoadCSV(string text)
	{
		if (string.IsNullOrEmpty(text)) return false;
		string[] lines = text.Replace("\r", "").Split('\n');
		string[] header = lines[0].Split(',');
		if (header.Length < 2) return false;
		string current = language;
		mLanguages = new string[header.Length - 1];
		System.Array.Copy(header, 1, mLanguages, 0, mLanguages.Length);
		mTable.Clear();
		for (int i = 1; i < lines.Length; ++i)
		{
			string[] fields = lines[i].Split(',');
			if (fields.Length < 2 || fields[0].Length == 0) continue;
			string[] values = new string[fields.Length - 1];
			System.Array.Copy(fields, 1, values, 0, values.Length);
			mTable[fields[0]] = values;
		}
		mIndex = 0;
		language = current;
		return true;
	}

	// The text for the key in the current language, or the key itself when there is none.
	public static string Get(string key)
	{
		string[] values;
		if (key != null && mTable.TryGetValue(key, out values) && mIndex < values.Length) return values[mIndex];
		return key;
	}
}
