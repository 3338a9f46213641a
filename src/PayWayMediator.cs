/*
 * Binds the pay_way Lua view to PayWayModel.Instance and keeps BaseMediator's notifications.
 */
using UnityEngine;
using LuaInterface;

public class PayWayMediator : BaseMediator
{

    protected override void InitMediator()
    {
        NAME = "pay_way";
        LUAName = "pay_way";
        ModelData = PayWayModel.Instance;
        base.InitMediator();
    }
}
