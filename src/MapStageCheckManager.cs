/*
 * View built on BaseUIView that clears IsDestroy before base initialisation and otherwise defers
 * to the base.
 */
using UnityEngine;
using LuaInterface;

public class MapStageCheckManager : BaseUIView
{
    public MapStageCheckManager() { }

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
