/*
 * World boss view with date helpers that treat each day as starting at 06:00 local time. A
 * calendar time before six counts as part of the previous day.
 */
using UnityEngine;
using System;

public class WorldBossManager : BaseUIView
{
    public override void InitUI(string modelName)
    {
        IsDestroy = false;
        base.InitUI(modelName);
    }

    protected override void UpdateExcute()
    {
        base.UpdateExcute();
    }

    //开启后的时间
    public DateTime getDate()
    {
        DateTime NowTimeDate = DateTime.Now;
        if (NowTimeDate.Hour < 06)
        {
            // For example, 03:00 on the 1st counts as the last day of the previous month.
            NowTimeDate = NowTimeDate.AddDays(-1);
        }
        return NowTimeDate;
    }
    // 本月现在的天数
    public int getDay()
    {
        DateTime TimeDate = getDate();
        // Returns the length of the shifted date's month, such as 31 for January, not the current
        // day.
        return DateTime.DaysInMonth(TimeDate.Year, TimeDate.Month);
    }
    // 本月几月
    public int getMonth()
    {
        DateTime TimeDate = getDate();
        return TimeDate.Month;
    }
    // 本月几号
    public int getToday()
    {
        DateTime TimeDate = getDate();
        return TimeDate.Day;
    }
    //每天boss时间
    public bool BossTime()
    {
        DateTime NowTimeDate = getDate();
        // True for hours 21 to 23, meaning 21:00 to 23:59; the six o'clock shift never affects
        // these hours.
        if (NowTimeDate.Hour >= 21 && NowTimeDate.Hour <=23)
        {
            return true;
        }
        return false;
    }
}
