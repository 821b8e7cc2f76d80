/*
 * Schedules and cancels Android local notifications by calling methods on the current Unity
 * activity through AndroidJavaClass. When the app pauses, it records the server-synced time and
 * schedules two repeating reminders at 12:00 and 18:00 with localized texts. When the app resumes,
 * it cancels them. After more than 600 seconds away, it also asks the game server for player info
 * and sets the TCP manager's bFirstConnect flag.
 */
using System;
using UnityEngine;

public class bsLocalNotification : MonoBehaviour
{
    private int _EnterBackgroundTime;

    public static void NotificationMessage(string message, int hour, int minute, bool isRepeatDay)
    {
        int year = DateTime.Now.Year;
        int month = DateTime.Now.Month;
        int day = DateTime.Now.Day;
        // Builds today's date at the given hour and minute; an hour outside 0–23 or a minute
        // outside 0–59 makes the DateTime constructor throw.
        DateTime notificationDate = new DateTime(year, month, day, hour, minute, 0);
        NotificationMessage(message, notificationDate, isRepeatDay);
    }

    public static void NotificationMessage(string message, DateTime newDate, bool isRepeatDay)
    {
        // A past time is skipped unless isRepeatDay is set. Only the hour and minute reach the
        // Java side, so the date matters only for this check.
        if (newDate > DateTime.Now || isRepeatDay == true)
        {
            AndroidJavaClass jc = null;
            AndroidJavaObject jo = null;
            jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

            if (jo == null)
            {
                Debuger.LogError("javaO null");
            }

            jo.Call("ScheduleLocalNotification", "酷酷2", message, newDate.Hour, newDate.Minute, 0);
        }
    }


    public void Awake()
    {
        CleanNotification();
    }

    void OnApplicationPause(bool paused) 
    {
        if (paused == true)
        {
            _EnterBackgroundTime = CurrentTime.instance.NowSeconds;

            Debug.Log("bsLocalNotification on!!!");

            NotificationMessage(MultiLanguageManager.ins().GetStr("push_1"), 12, 0, true);
            NotificationMessage(MultiLanguageManager.ins().GetStr("push_2"), 18, 0, true);
        }
        else
        {
            Debug.Log("bsLocalNotification off!!!");

            CleanNotification();

            // Example: paused at 1000 s and resumed at 1700 s gives 700 > 600, so player info is
            // requested again; a 300 s pause skips it.
            int dis = CurrentTime.instance.NowSeconds - _EnterBackgroundTime;
            if (dis > 600)
            {
                _EnterBackgroundTime = CurrentTime.instance.NowSeconds;
                gameServerLinker.Ins.ask_me_info();

                TcpManager.instance().bFirstConnect = true;
            }
        }
    }

    void CleanNotification()
    {
        AndroidJavaClass jc = null;
        AndroidJavaObject jo = null;
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo == null)
        {
            Debuger.LogError("javaO null");
            return;
        }
        jo.Call("CancelNotification", 0);
        jo.Call("CancelAll");
    }
}
