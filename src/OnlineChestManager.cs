/// <summary>
/// UI view that clears IsDestroy before passing modelName to base InitUI.
/// </summary>
public class OnlineChestManager : BaseUIView
{
	public OnlineChestManager(){}
	
	public override void InitUI(string modelName)
	{
		IsDestroy = false;
		
		base.InitUI(modelName);
    }
}
