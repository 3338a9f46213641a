/*
 * Sets IsDestroy, IsOpenTweener and IsDepthSort false and pins any UIPanel on this object to
 * AlertView.CurAlertDepth before the base InitUI.
 */
using UnityEngine;

public class LoginNoticeManager : BaseUIView
{
    public override void InitUI(string modelName)
    {
        IsDestroy = false;
        IsOpenTweener = false;
        //不进行深度排序
        IsDepthSort = false;
        //直接将面板深度设置为报错界面的深度
        UIPanel panel = GetComponent<UIPanel>();
        if(panel != null)
        {
            panel.depth = AlertView.CurAlertDepth;
        }

        base.InitUI(modelName);
    }
}
