/*
 * Adds nothing to BaseUIView; the update override only calls the base.
 */
using UnityEngine;
using LuaInterface;

public class HunterExploreRoleManager : BaseUIView
{
    public HunterExploreRoleManager()
    {
    }

    protected override void UpdateExcute()
    {
        base.UpdateExcute();
    }
}
