/// <summary>
/// UI view that sets IsDestroy to false, then runs base InitUI.
/// </summary>
public class CDKEYManager : BaseUIView
{
	public CDKEYManager(){}
	
	public override void InitUI(string modelName)
	{
		IsDestroy = false;
		
		base.InitUI(modelName);
    }
}
