/*
 * Binds the "sky_arena_settlement_sjjs" view to the shared SkyArenaSettlementModel, also used by
 * the JS, WJS and ZG settlement mediators, and registers only base notifications.
 */
using UnityEngine;

public class SkyArenaSettlementSJJSMediator : BaseMediator
{
    public SkyArenaSettlementSJJSMediator() {
    }

    protected override void InitMediator()
    {
        NAME = "sky_arena_settlement_sjjs";
        LUAName = "sky_arena_settlement_sjjs";
        ModelData = new object[]{ SkyArenaSettlementModel.GetInstance() };
        
        base.InitMediator();
    }
    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();

    }
}
