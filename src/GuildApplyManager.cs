/*
 * A BaseUIView that sets IsDestroy false before the base InitUI loads the named model. Its update
 * only defers to the base.
 */
using UnityEngine;

public class GuildApplyManager : BaseUIView {
	public GuildApplyManager()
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
