/*
 * Supplies millisecond timestamps: wall-clock UTC counted from the DateTime epoch, and Unity's
 * real time since startup.
 */
using System;

namespace Engine.Utility
{
    /// <summary>
    /// 提供获取mircrotick的API，转换为毫秒
    /// </summary>
    public class TimeHelper
    {


        /// <summary>
        /// 当前UTC时间的毫秒数目（以DateTime.Ticks为基准）
        /// 需与服务器保持一致！！！！！
        /// </summary>
        /// <returns></returns>
        public static long GetTime()
        {
            // There are 10,000 ticks of 100 ns each per millisecond.
            return DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond;
        }

        /// <summary>
        /// 从游戏启动到现在的毫秒数目
        /// </summary>
        /// <returns></returns>
        public static long GetTickCount()
        {
            // Seconds are truncated to whole milliseconds. Example: 12.3456 s gives 12345.
            return (long)(UnityEngine.Time.realtimeSinceStartup * 1000);
        }


    }
}
