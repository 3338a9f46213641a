/*
 * Plain data holder extending BaseInfo with a type, title, content text and icon number.
 */
using UnityEngine;

public class AchievementOrDailyInfo : BaseInfo
{
    public int     Type;
    public string  Title;
    public string  Content;
    public int     Icon;
}
