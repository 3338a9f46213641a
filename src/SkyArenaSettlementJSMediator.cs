/*
 * Binds the "sky_arena_settlement_js" view to SkyArenaSettlementModel, the same singleton the
 * SJJS, WJS and ZG settlement mediators pass, and adds no notifications.
 */
using UnityEngine;

public class SkyArenaSettlementJSMediator : BaseMediator
{
    public SkyArenaSettlementJSMediator() {
    }

    protected override void InitMediator()
    {
        NAME = "sky_arena_settlement_js";
        LUAName = "sky_arena_settlement_js";
        ModelData = new object[]{ SkyArenaSettlementModel.GetInstance() };
        
        base.InitMediator();
    }
    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();

    }
}
