/// <summary>
/// Mediator that binds the open_7day Lua view to Open7DayModel.Instance, then runs base setup.
/// </summary>
public class Open7DayMediator : BaseMediator
{
	public Open7DayMediator(){}

	protected override void InitMediator()
	{
		NAME = "open_7day";
		LUAName = "open_7day";
		ModelData = Open7DayModel.Instance;

		base.InitMediator();
	}
}
