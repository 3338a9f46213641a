/// <summary>
/// UI view that clears IsDestroy before handing modelName to base InitUI.
/// </summary>
public class GeneralExchangeManager : BaseUIView
{
	public GeneralExchangeManager(){}
	
	public override void InitUI(string modelName)
	{
		IsDestroy = false;
		
		base.InitUI(modelName);
    }
}
