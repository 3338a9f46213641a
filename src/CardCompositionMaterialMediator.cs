/*
 * Uses compositionMaterialSelect as both NAME and LUAName, set before the base initialisation
 * runs.
 */
using cambrian.Net;

public class CardCompositionMaterialMediator : BaseMediator
{
    public CardCompositionMaterialMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = "compositionMaterialSelect";
        LUAName = "compositionMaterialSelect";
        base.InitMediator();
    }
}
