/*
 * Sets NAME and LUAName to cardComposition before the base mediator initialisation runs.
 */
using cambrian.Net;

public class CardCompositionMediator : BaseMediator
{
    public CardCompositionMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = "cardComposition";
        LUAName = "cardComposition";
        base.InitMediator();
    }
}
