/*
 * Mediator of the big_wheel_rank screen with BigWheelRankModel as model; it routes no packet.
 */
public class BigWheelRankMediator : BaseMediator
{
    public BigWheelRankMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.BIG_WHEEL_RANK;
        LUAName = ModulesLibs.BIG_WHEEL_RANK;
        ModelData = BigWheelRankModel.Instance;
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
