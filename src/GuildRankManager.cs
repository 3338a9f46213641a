/*
 * A BaseUIView that sets IsDestroy false before handing the named model to the base InitUI.
 */
using UnityEngine;

public class GuildRankManager : BaseUIView {
	public GuildRankManager()
	{		
	}

	public override void InitUI(string modelName)
	{
		IsDestroy = false;

		base.InitUI(modelName);
	}

}
