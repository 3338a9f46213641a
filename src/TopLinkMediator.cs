/*
 * Binds the topLink Lua view to the TopLinkModel singleton and adds no packet handlers beyond
 * those BaseMediator registers.
 */
using UnityEngine;
using LuaInterface;

public class TopLinkMediator : BaseMediator
{

    protected override void InitMediator()
    {
        NAME = "topLink";
        LUAName = "topLink";
        ModelData = new object[] { TopLinkModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
