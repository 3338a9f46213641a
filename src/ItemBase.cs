/*
 * Plain data records for inventory items. BaseItem holds the shared fields with zero, null or
 * false defaults, and EquipItem and ToolItem each add their own fields by inheritance.
 */
using UnityEngine;

public class BaseItem
{
    public int ItemId = 0;
    public string ItemName = null;
    public string ItemDesc = null;
    public int ItemType = 0;
    public int ExcudeId = 0;
    public bool IsOverLay = false;
    public int MaxOverLay = 0;
    public int MinLevel = 0;
    public float CoolTime = 0.0f;
    public int Icon = 0;
    public int QualityLevel = 0;
}
public class EquipItem : BaseItem
{
    public int Level = 0;
}
public class ToolItem : BaseItem
{
    public int ToolFunction = 0;
    public string Contains = null;
}
