/*
 * Reward popup data: a title, a type, text, a logo flag, two command strings and two button
 * labels, added to BaseInfo.
 */
using UnityEngine;
using Proto;

/// <summary>
/// 通用奖励信息
/// </summary>
public class CommonRewardInfo : BaseInfo
{
    public string Title;

    public int Type;

    public string Content;

    public bool ShowLogo;

    public string CancelCMD;

    public string CertainCMD;

    public string LeftName;

    public string RightName;
}
