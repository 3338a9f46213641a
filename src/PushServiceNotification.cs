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

        string mHour = DateTime.Now.Hour.ToString();
        string mMinute = DateTime.Now.Minute.ToString();
        string mSecond = DateTime.Now.Second.ToString();

        currentTime = mHour + ":" + mMinute + ":" + mSecond;

        return currentTime;
    }

    public void StartPushService(string uuid,string loginid,string serviceid,string appno,string peach_time)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("startPushService", uuid, loginid, serviceid, appno, peach_time);
    }

    public void ShowOneNotification(string title, string content)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("showNotification", title, content);
    }
}
