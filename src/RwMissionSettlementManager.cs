/*
 * Mission settlement page view that adds no behaviour: the base InitUI is not overridden and
 * UpdateExcute only calls the base version.
 */
using UnityEngine;

//================================================================================
// 
// 抢矿任务页面管理
// 
//================================================================================

public class RwMissionSettlementManager : BaseUIView
{
    public RwMissionSettlementManager() { }

    protected override void UpdateExcute() // override Update
    {
        base.UpdateExcute();
    }
}
