/// <summary>
/// Sets NAME and LUAName to powerItem and ModelData to PowerItemModel.Instance itself, not wrapped
/// in an array, before base initialization.
/// </summary>
public class PowerItemMediator : BaseMediator
{
	public PowerItemMediator(){}

	protected override void InitMediator()
	{
		NAME = "powerItem";
		LUAName = "powerItem";
		ModelData = PowerItemModel.Instance;
		
		base.InitMediator();
	}
}
