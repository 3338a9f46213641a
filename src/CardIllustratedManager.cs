/*
 * A BaseUIView that sets IsDestroy to false before the base InitUI runs.
 */
using UnityEngine;

public class CardIllustratedManager : BaseUIView
{
    public CardIllustratedManager()
    {
              
    }

    public override void InitUI(string modelName)
    {
        IsDestroy = false;
        base.InitUI(modelName);
    }
}
