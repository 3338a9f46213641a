/*
 * Sets NAME and LUAName to cardProperty and then runs the base initialisation.
 */
using cambrian.Net;

public class CardPropertyMediator : BaseMediator
{
    public CardPropertyMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = "cardProperty";
        LUAName = "cardProperty";
        base.InitMediator();
    }
}
