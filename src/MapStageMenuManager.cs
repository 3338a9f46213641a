/*
 * Menu view that, after base initialisation, hands the MapStageModel singleton to the Lua function
 * SetModelData. It leaves IsDestroy at the base default.
 */
using UnityEngine;
using LuaInterface;

/// <summary>
///描    述: 主菜单管理器
/// </summary>
public class MapStageMenuManager : BaseUIView
{
    public MapStageMenuManager() { }

    public override void InitUI(string modelName)
    {
        base.InitUI(modelName);
        PanelManager.mBaseLua.invokeLuaFun("SetModelData", new object[] { MapStageModel.GetInstance() });
    }

    protected override void UpdateExcute()
    {
        base.UpdateExcute();
    }
}
