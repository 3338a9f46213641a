/*
 * Wraps Android Java calls made through Unity's current activity: starting a push service and
 * showing a notification. It also formats the local time as hour:minute:second. One shared
 * instance comes from Instance.
 */
using System;
using UnityEngine;

public class PushServiceNotification
{

    private static PushServiceNotification mInstance = null;
    public static PushServiceNotification Instance()
    {
        if (mInstance == null)
        {
            mInstance = new PushServiceNotification();
        }
        return mInstance;
    }

    public string GetCurrentTime()
    {
        string currentTime = string.Empty;

        // Local time with no zero padding, so 9:05:07 becomes "9:5:7".
        DateTime now = DateTime.Now;
        string mHour = now.Hour.ToString();
        string mMinute = now.Minute.ToString();
        string mSecond = now.Second.ToString();

        currentTime = mHour + ":" + mMinute + ":" + mSecond;

        return currentTime;
    }

    public void StartPushService(string uuid,string loginid,string serviceid,string appno,string peach_time)
    {
        // The activity comes from UnityPlayer.currentActivity, and using disposes both Java
        // references once the call returns.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            // The activity must provide startPushService taking five strings, passed in this
            // order.
            jo.Call("startPushService", uuid, loginid, serviceid, appno, peach_time);
        }
    }

    public void ShowOneNotification(string title, string content)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            // The activity must provide showNotification taking title then content.
            jo.Call("showNotification", title, content);
        }
    }
}
