/// <summary>
/// A view that sets IsDestroy to false before running the base InitUI with the given model name.
/// </summary>
public class PowerItemManager : BaseUIView
{
	public PowerItemManager(){}
	
	public override void InitUI(string modelName)
	{
		IsDestroy = false;
		
		base.InitUI(modelName);
    }

}
