/*
 * Mission role page view with no extra state. It leaves InitUI to the base class and passes every
 * update straight to BaseUIView.
 */
using UnityEngine;

//================================================================================
// 
// 抢矿任务页面管理
// 
//================================================================================

public class RwMissionRoleManager : BaseUIView
{
    public RwMissionRoleManager() { }

    protected override void UpdateExcute() // override Update
    {
        base.UpdateExcute();
    }
}
