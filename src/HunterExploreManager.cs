/*
 * View with no behaviour beyond passing its update on to BaseUIView.
 */
using UnityEngine;
using LuaInterface;

public class HunterExploreManager : BaseUIView
{
    public HunterExploreManager()
    {
    }

    protected override void UpdateExcute()
    {
        base.UpdateExcute();
    }
}
