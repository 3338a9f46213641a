/*
 * View that adds nothing of its own; its update step only calls BaseUIView's.
 */
using UnityEngine;
using LuaInterface;

public class HunterExploreCheckProfitManager : BaseUIView
{
    public HunterExploreCheckProfitManager()
    {
    }

    protected override void UpdateExcute()
    {
        base.UpdateExcute();
    }
}
