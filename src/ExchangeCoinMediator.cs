/*
 * Mediator of the exchangeCoin confirmation screen. No model object; it routes no packet (67/68 have
 * no parser).
 */
public class ExchangeCoinMediator : BaseMediator
{
    public ExchangeCoinMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.EXCHANGE_COIN;
        LUAName = ModulesLibs.EXCHANGE_COIN;
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
