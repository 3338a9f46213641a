/*
 * Dialog data with a title, text, left and right commands and labels, plus integer success rate,
 * special type and special count fields.
 */
using UnityEngine;
using Proto;

public class HunterExplorerDlgInfo : BaseInfo
{
    public string Title;

    public string Content;

    public string LeftCMD;

    public string RightCMD;

    public string LeftName;

    public string RightName;

    public int SuccessRate;

    public int SpecialType;

    public int SpecialCount;

}
