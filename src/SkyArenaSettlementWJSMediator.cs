/*
 * Binds the "sky_arena_settlement_wjs" view to SkyArenaSettlementModel, the singleton shared with
 * the JS, SJJS and ZG settlement mediators, and adds no extra notifications.
 */
using UnityEngine;

public class SkyArenaSettlementWJSMediator : BaseMediator
{
    public SkyArenaSettlementWJSMediator() {
    }

    protected override void InitMediator()
    {
        NAME = "sky_arena_settlement_wjs";
        LUAName = "sky_arena_settlement_wjs";
        ModelData = new object[]{ SkyArenaSettlementModel.GetInstance() };
        
        base.InitMediator();
    }
    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();

    }
}
