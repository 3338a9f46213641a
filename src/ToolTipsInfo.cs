using UnityEngine;
using Proto;

/// <summary>
/// 设置弹出框的位置用
/// </summary>
public class ToolTipsInfo : BaseInfo
{
    public float x;
    public float y;
    public float z;
    /// <summary>
    /// 缩放系数
    /// </summary>
    public float AdjustmentScale;   //缩放系数

}
