/*
 * View built on BaseUIView that clears IsDestroy before base initialisation; updates pass straight
 * to the base.
 */
using UnityEngine;
using LuaInterface;

public class MapStageLoseManager : BaseUIView
{
    public MapStageLoseManager() { }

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
