/*
 * Adds four string fields to BaseInfo: title, level, countdown and description. Level is kept as
 * text, not as a number.
 */
using UnityEngine;
using Proto;

/// <summary>
/// 弹出框信息
/// </summary>
public class SystemDes : BaseInfo
{
    public string Title;

    public string Level;

    public string CountDown;

    public string Describe;




}
