/*
 * Sets both NAME and LUAName to cardDetailPannel1 before running the base initialisation.
 */
using cambrian.Net;

public class CardDetailMediator : BaseMediator
{
    public CardDetailMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = "cardDetailPannel1";
        LUAName = "cardDetailPannel1";
        base.InitMediator();
    }
}
