/*
 * Sets both NAME and LUAName to cardQuality before the base mediator initialisation runs.
 */
using cambrian.Net;

public class CardUpdateQualityMediator : BaseMediator
{
    public CardUpdateQualityMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = "cardQuality";
        LUAName = "cardQuality";
        base.InitMediator();
    }
}
