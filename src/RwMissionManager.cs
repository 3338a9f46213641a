/*
 * Main mission page view that keeps BaseUIView's initialization untouched and only hands each
 * update call on to the base class.
 */
using UnityEngine;

//================================================================================
// 
// 抢矿任务页面管理
// 
//================================================================================

public class RwMissionManager : BaseUIView
{
    public RwMissionManager() { }

    protected override void UpdateExcute() // override Update
    {
        base.UpdateExcute();
    }
}
