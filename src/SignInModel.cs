/*
 * Holds the sign-in state in a lazily created singleton: the registration date, two day bitmasks,
 * two daily marker strings, and the tab names and positions used by the view. Its date logic
 * treats a day as starting at 06:00. isnewplayer, days and month are computed once by InitData on
 * first access and do not follow later changes to newplayerDate.
 */
using UnityEngine;//for data convert to unity data
using System;
using LuaInterface;

public class SignInModel
{
    #region 表格字段声明
    public DateTime newplayerDate = DateTime.Now;
    public int signInCount_new = 0;
    public int signInCount_Day = 0;
    public bool isnewplayer = true; 
    public int days;                        //日签到需要获取当月天数
    public int month;                       //需要判断提示语冒号
    public string is_newSignIn = "0";       //判断新手签到是否有记录
    public string is_DaySignIn = "0";       //判断日签到是否有记录

    /// <summary>
    /// Tab object names. Index i matches position[i] and the five-slot loops in SignInManager.
    /// </summary>
    public string[] button = {"Sprite_meiriqiandao", "Sprite_shouchonghuodong", "Sprite_jierihuodong", "Sprite_gonggao", "Sprite_xinshouqiandao" };//存放页签物体名字
    public Vector3[] position = new Vector3[5];//各页签的初始位置

    #endregion
    #region  单例
    private static SignInModel mInstance = null;
    public static SignInModel GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new SignInModel();
            mInstance.InitData();
        }
        return mInstance;
    }
    #endregion

    public  void InitData()
    {    
        isnewplayer = isnew();//判断是否为新手   
        days = getDay();//获取当月天数
        month = getMonth();//获取当月月数
    }
    #region 向服务器发送数据
    /// <summary>
    /// Packet 100 carries the date as unpadded year-month-day hour:minute:second, then both masks
    /// and both markers. This is the order SignInMediator reads for packet 105.
    /// </summary>
    public void signInSendData()
    {

        Packet lPacket = new Packet();
        lPacket.BeginPacket(int.Parse("100"));
        
        DateTime date = newplayerDate;
        lPacket.writeString(string.Format("{0}-{1}-{2} {3}:{4}:{5}", date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second));   
        lPacket.writeInt(signInCount_new);
        lPacket.writeInt(signInCount_Day);
        lPacket.writeString(is_newSignIn);
        lPacket.writeString(is_DaySignIn);
        lPacket.EndPacket();
        LNetManager.GetInstance().Send(lPacket);          
    
    }
    #endregion
    #region 判断是否为新手 , 是则返回true 否则返回false；
    /// <summary>
    /// Example: 03:00 on the 10th counts as the 9th, while 06:00 onward counts as the calendar day.
    /// </summary>
    public DateTime getDate()//获取电脑时间，但要注意时间的零晨延后调整到6点
    {
        DateTime toDay = System.DateTime.Now;
        if (toDay.Hour < 6)
            toDay = toDay.AddDays(-1);

        return toDay;
    }
    /// <summary>
    /// Shifts the registration time the same way, then compares whole days. Registered on the 1st
    /// at 10:00 with now the 9th at 12:00 gives 8 days, so the player is not new; exactly 7 days
    /// still counts as new.
    /// </summary>
    public bool isnew()//判断是否为新手，如为新手返回true 
    { 
        DateTime curdate = newplayerDate;
        DateTime date = getDate();

        if (newplayerDate.Hour < 6)
            curdate = newplayerDate.AddDays(-1);

        if (date.Subtract(curdate).Days > 7 )
        {
            return false;
        }
        else
            return true;
    }
    #endregion
    #region 获取每月天数
    public int getDay()//返回每月天数
    {
        DateTime date = getDate();
        return DateTime.DaysInMonth(date.Year, date.Month);
    }
    #endregion
    #region 获取月份
    public int getMonth()//返回月份
    {
        DateTime date = getDate();
        return date.Month;
    }
    #endregion
    #region 获取当天是几号
    public int getToday()
    {
        DateTime date = getDate();
        return date.Day;
    }
    #endregion
}
