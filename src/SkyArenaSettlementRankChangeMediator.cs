using UnityEngine;

/// <summary>
/// Binds the "sky_arena_settlement_rank_change" view and its Lua script to its own
/// SkyArenaSettlementRankChangeModel singleton, unlike the other settlement views, which share one
/// model, and registers base notifications only.
/// </summary>
public class SkyArenaSettlementRankChangeMediator : BaseMediator
{
    public SkyArenaSettlementRankChangeMediator() {
    }

    protected override void InitMediator()
    {
        NAME = "sky_arena_settlement_rank_change";
        LUAName = "sky_arena_settlement_rank_change";
        ModelData = new object[]{ SkyArenaSettlementRankChangeModel.GetInstance() };
        
        base.InitMediator();
    }
    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();

    }
}
