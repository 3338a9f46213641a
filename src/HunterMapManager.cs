/*
 * Hunter map view that sets IsDestroy to false before BaseUIView's InitUI runs, and otherwise
 * leaves updates to the base.
 */
using UnityEngine;
using LuaInterface;

public class HunterMapManager : BaseUIView
{
    public HunterMapManager()
    {
    }

    public override void InitUI(string modelName)
    {
        IsDestroy = false;
        base.InitUI(modelName);        
    }

    protected override void UpdateExcute()
    {
        base.UpdateExcute();
    }
}
