/*
 * Base class for config records keyed by id. GetDataMap loads the whole table for one record type
 * through GameDataControler and logs how long the load took.
 */
using System.Collections.Generic;
using System.Diagnostics;
using ZendaVo.Util;

/// <summary>
/// 所有的Config共有的Config基类，提供了初始化的接口
/// 通用文件
/// </summary>
public abstract class GameData
{
    public int id { get; protected set; }

    protected GameData()
    {
    }

    /// <summary>
    /// 读取接口
    /// </summary>
    protected static Dictionary<int, T> GetDataMap<T>()
    {
        var timer = new Stopwatch();
        timer.Start();

        var t = typeof(T);
        // The table name comes by reflection from a field named fileName on T, read with a null
        // target, so it must be static; without that field an empty map is returned.
        var fileNameField = t.GetField("fileName");
        Dictionary<int, T> dataMap;

        if (fileNameField != null)
        {
            var fileName = fileNameField.GetValue(null) as string;
            var obj = GameDataControler.Instance.FormatData(fileName, typeof(Dictionary<int, T>), t);
            // The as cast gives null if FormatData returns anything other than Dictionary<int, T>.
            dataMap = obj as Dictionary<int, T>;
        }
        else
        {
            dataMap = new Dictionary<int, T>();
        }


        timer.Stop();
        LoggerHelper.Info(t + " time: " + timer.ElapsedMilliseconds);
        return dataMap;
    }
}
