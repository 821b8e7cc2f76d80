/*
 * Keeps a clock synced to the server. refresh records a server timestamp together with the local
 * clock reading at that moment. Now adds the local time elapsed since then to the server value.
 * The other helpers convert between DateTime values and second counts from 1970.
 */
using System;

public class CurrentTime
{
    static CurrentTime _instance = null;

    public static CurrentTime instance { get { if (_instance==null) _instance = new CurrentTime(); return _instance; } }

    public DateTime _ServerTime { get; set; }
    public DateTime _LocalTime { get; set; }

    /// <summary>
    /// Example: refresh with server 12:00:00 while the local clock reads 08:00:00; at local
    /// 08:00:30 Now returns 12:00:30.
    /// </summary>
    public DateTime Now { get { TimeSpan ts = DateTime.Now - _LocalTime; return _ServerTime.AddSeconds(ts.TotalSeconds); } }
    public int NowSeconds
    {
        get
        {
            TimeSpan ts = DateTime.Now - _LocalTime; 
            DateTime now = _ServerTime.AddSeconds(ts.TotalSeconds);

            // Seconds are counted from 1970-01-01 00:00 moved eight hours later, read through the
            // singleton's Now. Math.Ceiling rounds any fraction up, so 10.2 seconds gives 11, and
            // Convert.ToInt32 throws OverflowException past the int range.
            TimeSpan tt = new TimeSpan(instance.Now.Ticks - new DateTime(1970 , 1 , 1 , 0 , 0 , 0).AddHours(8).Ticks);
            int result = Convert.ToInt32(Math.Ceiling(tt.TotalSeconds));
            return result;
        }
    }

    public long getTimeStamp()
    {
        // A tick is 100 ns, so dividing the tick difference by 10,000,000 gives UTC seconds, and
        // integer division drops the fraction.
        return (System.DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000000;
    }

    public DateTime GetTime(string timeStamp)
    {
        DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        // Appending seven zeros multiplies the second count by 10^7, turning seconds into ticks:
        // "60" becomes 600000000 ticks, one minute after the local epoch. Non-numeric text makes
        // long.Parse throw.
        long lTime = long.Parse(timeStamp + "0000000");
        TimeSpan toNow = new TimeSpan(lTime);
        return dtStart.Add(toNow);
    }

    public static DateTime ConvertIntDateTime(double d)
    {
        DateTime time = DateTime.MinValue;
        time = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)).AddSeconds(d);
        return time;
    }

    /// <summary>
    /// Inverse of ConvertIntDateTime: both measure from 1970-01-01 converted to local time, so a
    /// round trip gives back the same seconds.
    /// </summary>
    public static double ConvertDateTimeInt(System.DateTime time)
    {
        double intResult = 0;
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        intResult = (time - startTime).TotalSeconds;
        return intResult;
    }

    public void refresh(DateTime serverTime)
    {
        _ServerTime = serverTime;
        _LocalTime = DateTime.Now;
    }

}
