/*
 * View built on BaseUIView that clears IsDestroy and IsOpenTweener before base initialisation and
 * otherwise defers to the base.
 */
using UnityEngine;
using LuaInterface;

public class MapStageItemManager : BaseUIView
{
    public MapStageItemManager() { }

    public override void InitUI(string modelName)
    {
        IsDestroy = false;
        IsOpenTweener = false;
        base.InitUI(modelName);
    }

    protected override void UpdateExcute()
    {
        base.UpdateExcute();
    }
}
