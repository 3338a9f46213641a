/// <summary>
/// UI view that sets IsDestroy to false, then runs base InitUI.
/// </summary>
public class VIPGetManager : BaseUIView
{
	public VIPGetManager(){}
	
	public override void InitUI(string modelName)
	{
		IsDestroy = false;
		
		base.InitUI(modelName);
    }
}
