/*
 * A BaseUIView that sets IsDestroy and IsOpenTweener false before the base InitUI loads the named
 * model.
 */
using UnityEngine;

public class GuildBossBuffListManager : BaseUIView {
	public GuildBossBuffListManager()
	{		
	}

	public override void InitUI(string modelName)
	{
		IsDestroy = false;

		IsOpenTweener = false;
		base.InitUI(modelName);
	}
}
