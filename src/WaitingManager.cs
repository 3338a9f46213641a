/*
 * Waiting view that plays a UI effect when set up and closes itself after being shown for longer
 * than TotalShowTime seconds.
 */
using UnityEngine;

public class WaitingManager : BaseUIView
{
    public GameObject Effect;
    private int TimerId;

    private float TotalShowTime = 100;
    public float CurShowTime = 0;

    public override void InitUI(string modelName)
    {
        IsDestroy = false;

        //加载特效
        Effect = EffectManager.GetInstance().PlayUIEffect(PanelManager.mPanelObj, "3d_juhua_lz", -1, true, 0, 0, 0);
       
        IsOpenTweener = false;
        IsNeedTopCheck = false;
        IsDepthSort = false;
        base.InitUI(modelName);
    }

    protected override void UpdateExcute()
    {
        base.UpdateExcute();
        // CurShowTime gathers seconds through Time.deltaTime; once it passes 100, it resets to 0
        // and the view closes. WaitingMediator also resets it when it shows the view again.
        if (CurShowTime > TotalShowTime)
        {
            CurShowTime = 0;
            CloseView();
        }
        CurShowTime += Time.deltaTime;
    }

}
