/*
 * Binds the "sky_arena_settlement_zg" view and its Lua script to the shared
 * SkyArenaSettlementModel and registers base notifications only.
 */
using UnityEngine;

public class SkyArenaSettlementZGMediator : BaseMediator
{
    public SkyArenaSettlementZGMediator() {
    }

    protected override void InitMediator()
    {
        NAME = "sky_arena_settlement_zg";
        LUAName = "sky_arena_settlement_zg";
        ModelData = new object[]{ SkyArenaSettlementModel.GetInstance() };
        
        base.InitMediator();
    }
    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();

    }
}
