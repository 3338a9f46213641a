/// <summary>
/// Mediator that names the limit_recharge Lua view and supplies LimitRechargeModel.Instance before
/// base setup.
/// </summary>
public class LimitRechargeMediator : BaseMediator
{
	public LimitRechargeMediator(){}

	protected override void InitMediator()
	{
		NAME = "limit_recharge";
		LUAName = "limit_recharge";
		ModelData = LimitRechargeModel.Instance;

		base.InitMediator();
	}
}
