/*
 * Sets both NAME and LUAName to cardillustrated before the base mediator initialisation.
 */
using cambrian.Net;

public class CardIllustratedMediator : BaseMediator
{
    public CardIllustratedMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = "cardillustrated";
        LUAName = "cardillustrated";
        base.InitMediator();
    }
}
