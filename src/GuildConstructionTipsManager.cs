/*
 * A BaseUIView that sets IsDestroy false before the base InitUI loads the named model. It adds no
 * per-frame work of its own.
 */
using UnityEngine;

public class GuildConstructionTipsManager : BaseUIView {
	public GuildConstructionTipsManager()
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
