/// <summary>
/// Mediator that binds the online_chest Lua view to OnlineChestModel.Instance, then runs base
/// setup.
/// </summary>
public class OnlineChestMediator : BaseMediator
{
	public OnlineChestMediator(){}

	protected override void InitMediator()
	{
		NAME = "online_chest";
		LUAName = "online_chest";

		ModelData = OnlineChestModel.Instance;

		base.InitMediator();
	}
}
