/// <summary>
/// UI view that sets IsDestroy false and then defers to base InitUI.
/// </summary>
public class CatDiamondManager : BaseUIView
{
	public CatDiamondManager(){}
	
	public override void InitUI(string modelName)
	{
		IsDestroy = false;
		
		base.InitUI(modelName);
    }
}
