/*
 * View that sets IsDestroy to false before base InitUI runs, and can grey out or restore the
 * sprites under a named child.
 */
using UnityEngine;

public class AchievementAndDailyManager : BaseUIView
{
	public AchievementAndDailyManager ()
	{
	
	}
	
	public override void InitUI (string modelName)
	{
		IsDestroy = false;
		base.InitUI (modelName);
	}
	protected override void UpdateExcute ()
	{
		base.UpdateExcute ();
	}

    /// <summary>
    /// Tints each direct child's UISprite to a 0.3 grey or back to full white. Deeper descendants
    /// are left as they are, and every direct child needs a UISprite, or the colour assignment
    /// throws.
    /// </summary>
    public void beGray(string rootName, bool isBeGray)
    {
        GameObject go = UIManager.GetInstance().GetChildByName(gameObject, rootName, true);
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (child != null && child.gameObject != null)
            {
                if (isBeGray)
                {
                    child.GetComponent<UISprite>().color = GameTools.CreateColor(0.3f, 0.3f, 0.3f);
                }
                else
                {
                    child.GetComponent<UISprite>().color = GameTools.CreateColor(1, 1, 1);
                }

            }
        }
    }
}
