/*
 * A BaseUIView that sets IsDestroy to false before calling the base InitUI.
 */
using UnityEngine;

public class CardUpdateStarManager : BaseUIView
{
           
    public CardUpdateStarManager()
    {
              
    }

    public override void InitUI(string modelName)
    {
        IsDestroy = false;
        base.InitUI(modelName);
    }
}
