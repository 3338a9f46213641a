/*
 * Mediator of the exchangePower confirmation screen. No model object; stamina arrives through packet
 * 42 (UPDATE_POWER).
 */
public class ExchangePowerMediator : BaseMediator
{
    public ExchangePowerMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.EXCHANGE_POWER;
        LUAName = ModulesLibs.EXCHANGE_POWER;
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
