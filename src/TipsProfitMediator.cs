/// <summary>
/// Mediator that binds the tips_profit Lua view to TipsProfitModel.Instance, then runs base setup.
/// </summary>
public class TipsProfitMediator : BaseMediator
{
	public TipsProfitMediator(){}

	protected override void InitMediator()
	{
		NAME = "tips_profit";
		LUAName = "tips_profit";
		ModelData = TipsProfitModel.Instance;

		base.InitMediator();
	}
}
