/*
 * A BaseUIView that sets IsDestroy false before the base InitUI. Its update only calls the base.
 */
using UnityEngine;

public class GuildLogManager : BaseUIView {
	public GuildLogManager()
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
