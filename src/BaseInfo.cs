using UnityEngine;

public class BaseInfo
{
    /// <summary>
    /// 目标实例
    /// </summary>
    public GameObject Target;
    /// <summary>
    /// 详情弹出框类型(PartRoleIcon,CommonItem,HunterExplorerDlg)
    /// </summary>
    public string TipType;
    /// <summary>
    /// 数据
    /// </summary>
    public object Data;
}
