/// <summary>
/// Mediator that names the first_recharge Lua view and supplies FirstRechargeModel.Instance before
/// base setup.
/// </summary>
public class FirstRechargeMediator : BaseMediator
{
	public FirstRechargeMediator(){}

	protected override void InitMediator()
	{
		NAME = "first_recharge";
        LUAName = "first_recharge";
        ModelData = FirstRechargeModel.Instance;

		base.InitMediator();
	}
}
