/*
 * Binds the vipUpgrad Lua view to the same VipModel singleton the vip view uses.
 */
using UnityEngine;
using LuaInterface;

public class VipUpgradMediator : BaseMediator
{

    protected override void InitMediator()
    {
        NAME = "vipUpgrad";
        LUAName = "vipUpgrad";
        ModelData = new object[] { VipModel.GetInstance() };
        base.InitMediator();
    }
}
