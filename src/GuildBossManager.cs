/*
 * A BaseUIView that turns off IsDestroy and IsOpenTweener before calling the base InitUI.
 */
using UnityEngine;

public class GuildBossManager : BaseUIView {
	public GuildBossManager()
	{		
	}

	public override void InitUI(string modelName)
	{
		IsDestroy = false;

		IsOpenTweener = false;
		base.InitUI(modelName);
	}
}
