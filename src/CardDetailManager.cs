/*
 * A BaseUIView that sets IsDestroy and IsOpenTweener to false before calling the base InitUI.
 */
using UnityEngine;

public class CardDetailManager : BaseUIView
{
           
    public CardDetailManager()
    {
              
    }

    public override void InitUI(string modelName)
    {
        IsDestroy = false;
        IsOpenTweener = false;
        base.InitUI(modelName);
    }
}
