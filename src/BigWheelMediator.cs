/*
 * Mediator of the big_wheel activity screen with BigWheelModel as model; it routes no packet.
 */
public class BigWheelMediator : BaseMediator
{
    public BigWheelMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.BIG_WHEEL;
        LUAName = ModulesLibs.BIG_WHEEL;
        ModelData = BigWheelModel.Instance;
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
