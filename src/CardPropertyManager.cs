/*
 * A BaseUIView that sets IsDestroy to false and then calls the base InitUI.
 */
using UnityEngine;

public class CardPropertyManager : BaseUIView
{
           
    public CardPropertyManager()
    {
              
    }

    public override void InitUI(string modelName)
    {
        IsDestroy = false;
        base.InitUI(modelName);
    }
}
