/*
 * String helpers that format numbers with K/M suffixes and comma grouping, and that split a
 * delimited string into float, int or string arrays. Other helpers save or load lists of ints or
 * strings as one-value-per-line text files under Application.temporaryCachePath/path/name. The
 * open and write pairs share that path layout, so a list written by writeNewWorkShopMake is read
 * back by openNewWorkShopMake with the same path and name. A lazily created singleton class sits
 * alongside.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class bsStrAnsy
{
    /// <summary>
    /// Builds the result right to left, one digit at a time, inserting a comma after each third
    /// digit when more digits remain. More than 8 digits drops the last 6 and adds M, and 6 to 8
    /// digits drops the last 3 and adds K, truncating rather than rounding. Examples: 123456789
    /// gives 123M, 1234567 gives 1,234K and 12345 gives 12,345.
    /// </summary>
    public static string numberToString(long num)
    {
        string resultBuilder = Convert.ToString(num);
        char[] charArr = resultBuilder.ToCharArray();
        string unitStr = string.Empty;
        int index = charArr.Length;
        if (charArr.Length > 8)
        {
            unitStr = "M";
            index -= 6;
        }
        else if (charArr.Length > 5)
        {
            unitStr = "K";
            index -= 3;
        }

        int length = 0;
        for (int i = index - 1; i > -1;)
        {
            // The continue leaves i unchanged, so the digit at i is written on the next pass,
            // after the comma.
            if (length >= 3)
            {
                unitStr = "," + unitStr;
                length = 0;
                continue;
            }
            unitStr = charArr[i] + unitStr;
            ++length;
            --i;
        }
        return unitStr;
    }

    /// <summary>
    /// Returns null for a null or empty string. Otherwise it parses every token with the invariant
    /// culture, so a dot is the decimal separator and any token that is not a number makes
    /// float.Parse throw. Example: "1.5,2" gives [1.5, 2].
    /// </summary>
    public static float[] strTrans_Dot_Float(string str, char token = ',')
    {
        if (str == null || str == string.Empty)
        {
            return null;
        }
        string[] delimited = str.Split(new char[] { token });
        if (delimited.Length > 0)
        {
            float[] value = new float[delimited.Length];
            for (int i = 0; i < value.Length; i++)
            {
                value[i] = float.Parse(delimited[i], System.Globalization.CultureInfo.InvariantCulture);
            }
            return value;
        }
        return null;
    }

    /// <summary>
    /// Unlike the float version, a token that fails to parse is left as 0 rather than throwing:
    /// "1,x,3" gives [1, 0, 3].
    /// </summary>
    public static int[] strTrans_Dot_Int(string str, char token = ',')
    {
        if (str == null || str == string.Empty)
        {
            return null;
        }
        string[] delimited = str.Split(new char[] { token });
        if (delimited.Length > 0)
        {
            int[] value = new int[delimited.Length];
            for (int i = 0; i < value.Length; i++)
            {
                int this_value;
                if (int.TryParse(delimited[i], out this_value))
                {
                    value[i] = this_value;
                }
            }
            return value;
        }

        return null;
    }

    public static string[] strTrans_Dot_String(string str, char token = ',')
    {
        if (str == null || str == string.Empty)
        {
            return null;
        }

        // A string ending in a closing brace is returned whole as a single element, so "{a,b}"
        // yields one entry rather than being split at its comma.
        if (str.EndsWith("}"))
        {
            return new string[] { str };
        }

        string[] delimited = str.Split(new char[] { token });
        if (delimited.Length > 0)
        {
            string[] value = new string[delimited.Length];
            for (int i = 0; i < value.Length; i++)
            {
                value[i] = delimited[i];
            }
            return value;
        }

        return null;
    }

    /// <summary>
    /// Appends the file's values to saveList and keeps what the list already holds, so duplicates
    /// are not removed. It returns without reading when saveList is null or empty, so callers must
    /// pass a list with at least one entry. A missing folder or file is created empty first. Lines
    /// are split on CR and LF with blank lines dropped, and each line must parse as an int or
    /// int.Parse throws.
    /// </summary>
    public static void openNewWorkShopMake(string path, string name, List<int> saveList)
    {
        if (saveList == null || saveList.Count < 1)
        {
            return;
        }

        FileStream fileStream = null;
        string targetPath = Application.temporaryCachePath + "/" + path + "/" + name;
        if (File.Exists(targetPath))
        {
            fileStream = File.Open(targetPath, FileMode.Open);
        }
        else
        {
            if (!Directory.Exists(Application.temporaryCachePath + "/" + path))
            {
                Directory.CreateDirectory(Application.temporaryCachePath + "/" + path);
            }
            File.CreateText(targetPath).Close();
            fileStream = File.Open(targetPath, FileMode.Open);
        }

        if (fileStream != null)
        {
            byte[] bufer = new byte[fileStream.Length];
            fileStream.Read(bufer, 0, (int)fileStream.Length);
            fileStream.Close();
            string content = Encoding.Default.GetString(bufer);
            string[] value = content.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < value.Length; ++i)
            {
                saveList.Add(int.Parse(value[i]));
            }
        }
    }

    /// <summary>
    /// Overwrites the file with one value per line and creates the folder if needed. A null or
    /// empty list returns before touching the file, so any earlier contents stay in place.
    /// </summary>
    public static void writeNewWorkShopMake(string path, string name, List<int> saveList)
    {
        if (saveList == null || saveList.Count < 1)
        {
            return;
        }

        string targetPath = Application.temporaryCachePath + "/" + path + "/" + name;
        if (!Directory.Exists(Application.temporaryCachePath + "/" + path))
        {
            Directory.CreateDirectory(Application.temporaryCachePath + "/" + path);
        }
        StreamWriter streamWriter = File.CreateText(targetPath);
        if (streamWriter != null)
        {
            for (int i = 0; i < saveList.Count; ++i)
            {
                streamWriter.WriteLine(saveList[i]);
            }
            streamWriter.Close();
        }
    }

    /// <summary>
    /// Same as the int overload, but each non-empty line is kept as a string without parsing.
    /// </summary>
    public static void openNewWorkShopMake(string path, string name, List<string> saveList)
    {
        if (saveList == null || saveList.Count < 1)
        {
            return;
        }

        FileStream fileStream = null;
        string targetPath = Application.temporaryCachePath + "/" + path + "/" + name;
        if (File.Exists(targetPath))
        {
            fileStream = File.Open(targetPath, FileMode.Open);
        }
        else
        {
            if (!Directory.Exists(Application.temporaryCachePath + "/" + path))
            {
                Directory.CreateDirectory(Application.temporaryCachePath + "/" + path);
            }
            File.CreateText(targetPath).Close();
            fileStream = File.Open(targetPath, FileMode.Open);
        }

        if (fileStream != null)
        {
            byte[] bufer = new byte[fileStream.Length];
            fileStream.Read(bufer, 0, (int)fileStream.Length);
            fileStream.Close();
            string content = Encoding.Default.GetString(bufer);
            string[] value = content.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < value.Length; ++i)
            {
                saveList.Add(value[i]);
            }
        }
    }

    public static void writeNewWorkShopMake(string path, string name, List<string> saveList)
    {
        if (saveList == null || saveList.Count < 1)
        {
            return;
        }

        string targetPath = Application.temporaryCachePath + "/" + path + "/" + name;
        if (!Directory.Exists(Application.temporaryCachePath + "/" + path))
        {
            Directory.CreateDirectory(Application.temporaryCachePath + "/" + path);
        }
        StreamWriter streamWriter = File.CreateText(targetPath);
        if (streamWriter != null)
        {
            for (int i = 0; i < saveList.Count; ++i)
            {
                streamWriter.WriteLine(saveList[i]);
            }
            streamWriter.Close();
        }
    }
}

public class bsZuobiChuli
{
    static bsZuobiChuli _ins = null;
    public bsZuobiChuli() { }

    /// <summary>
    /// Creates the shared instance on first access and returns that same instance afterwards.
    /// </summary>
    public static bsZuobiChuli Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new bsZuobiChuli();
            }

            return _ins;
        }
    }

    public void do_zuobiReport(int returnCode, IDictionary d, packItem pack)
    {
    }
}
