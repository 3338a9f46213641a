/*
 * View that adds nothing of its own; its update step only calls BaseUIView's.
 */
using UnityEngine;
using LuaInterface;

public class HunterExploreDispatchManager : BaseUIView
{
    public HunterExploreDispatchManager()
    {
    }

    protected override void UpdateExcute()
    {
        base.UpdateExcute();
    }
}
