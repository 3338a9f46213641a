/// <summary>
/// UI view that sets IsDestroy false, then defers to base InitUI.
/// </summary>
public class OtherLineUpManager : BaseUIView
{
	public OtherLineUpManager(){}
	
	public override void InitUI(string modelName)
	{
		IsDestroy = false;
		
		base.InitUI(modelName);
    }
}
