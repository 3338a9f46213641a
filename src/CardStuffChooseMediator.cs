/*
 * Sets both NAME and LUAName to cardStuffChoose before the base mediator initialisation.
 */
using cambrian.Net;

public class CardStuffChooseMediator : BaseMediator
{
    public CardStuffChooseMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = "cardStuffChoose";
        LUAName = "cardStuffChoose";
        base.InitMediator();
    }
}
