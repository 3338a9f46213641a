/*
 * A BaseUIView that sets IsDestroy false before the base InitUI loads the named model. Its update
 * only calls the base.
 */
using UnityEngine;

public class GuildBadgeManager : BaseUIView {
	public GuildBadgeManager()
	{		
	}

	public override void InitUI(string modelName)
	{
		IsDestroy = false;

		base.InitUI(modelName);
	}

    protected override void UpdateExcute()
    {
        base.UpdateExcute();
    }

}
