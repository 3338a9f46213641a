/*
 * Sets NAME and LUAName to cardStar and then runs the base initialisation.
 */
using cambrian.Net;

public class CardUpdateStarMediator : BaseMediator
{
    public CardUpdateStarMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = "cardStar";
        LUAName = "cardStar";
        base.InitMediator();
    }
}
