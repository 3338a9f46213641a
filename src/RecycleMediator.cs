/// <summary>
/// Mediator that names the recycleMaterial Lua view, then runs base setup.
/// </summary>
public class RecycleMediator : BaseMediator
{
	public RecycleMediator(){}

	protected override void InitMediator()
	{
		NAME = "recycleMaterial";
        LUAName = "recycleMaterial";

        base.InitMediator();
    }
}
