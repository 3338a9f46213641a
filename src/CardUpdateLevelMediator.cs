/*
 * Sets NAME and LUAName to cardLevel before running the base initialisation.
 */
using cambrian.Net;

public class CardUpdateLevelMediator : BaseMediator
{
    public CardUpdateLevelMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = "cardLevel";
        LUAName = "cardLevel";
        base.InitMediator();
    }
}
