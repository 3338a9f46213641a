/*
 * Sets NAME and LUAName to cardExchange before the base initialisation. Its notification
 * registration adds nothing beyond the base.
 */
using cambrian.Net;

public class CardExchangeMediator : BaseMediator
{
    public CardExchangeMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = "cardExchange";
        LUAName = "cardExchange";
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
