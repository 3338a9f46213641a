/*
 * A UI view that marks itself as not destroyed, then runs base initialization; updates defer to
 * the base.
 */
using UnityEngine;

public class MindRankManager : BaseUIView
{
    public MindRankManager() : base()
    {
        
    }

    public override void InitUI(string modelName)
    {
        this.IsDestroy = false;
        base.InitUI(modelName);
        
    }
    protected override void UpdateExcute()
    {
        base.UpdateExcute();
    }
    
  
}
