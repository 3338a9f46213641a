/*
 * A BaseUIView that clears IsDestroy before calling the base InitUI.
 */
using UnityEngine;

public class CardSkillManager : BaseUIView
{
    public CardSkillManager()
    {
              
    }

    public override void InitUI(string modelName)
    {
        IsDestroy = false;
        base.InitUI(modelName);
    }
}
