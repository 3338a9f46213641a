/*
 * Popup data holder that adds a title, body text, cancel and confirm command strings, a button
 * count and left and right button labels to BaseInfo's target, tip type and data.
 */
using UnityEngine;
using Proto;

/// <summary>
/// 弹出框信息
/// </summary>
public class AlertInfo : BaseInfo
{
    public string Title;

    public string Content;

    public string CancelCMD;

    public string CertainCMD;
    // 限制按钮个数 1或2
    public int ButtonCount;

    public string LeftName;
    public string RightName;
}
