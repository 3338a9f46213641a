/*
 * Data holder adding an item id, a count, a bag id and text to BaseInfo.
 */
using UnityEngine;

public class CommonItemUseInfo : BaseInfo
{
    public int     ItemId;
    public int     Num;
    public int     BagId;
    public string  Content;
}
