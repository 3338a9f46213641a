/*
 * Mission details page view with no setup of its own. Unlike the rob-resource views it keeps the
 * base InitUI, and it only forwards updates.
 */
using UnityEngine;

//================================================================================
// 
// 抢矿任务页面管理
// 
//================================================================================

public class RwMissionDetailsManager : BaseUIView
{
    public RwMissionDetailsManager() { }

    protected override void UpdateExcute() // override Update
    {
        base.UpdateExcute();
    }
}
