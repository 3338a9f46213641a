/// <summary>
/// UI view that clears IsDestroy before passing modelName to the base InitUI.
/// </summary>
public class BetaGiftManager : BaseUIView
{
	public BetaGiftManager(){}
	
	public override void InitUI(string modelName)
	{
		IsDestroy = false;
		
		base.InitUI(modelName);
    }
}
