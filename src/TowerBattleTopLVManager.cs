/*
 * View for tower_battle_top_lv that keeps IsDestroy false and otherwise defers to BaseUIView.
 */
using UnityEngine;
using LuaInterface;

public class TowerBattleTopLVManager : BaseUIView
{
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
