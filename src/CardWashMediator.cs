/*
 * Named cardWash for both NAME and LUAName, with CardModel.Instance as its only model data entry.
 */
using cambrian.Net;

public class CardWashMediator : BaseMediator
{
    public CardWashMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = "cardWash";
        LUAName = "cardWash";
        ModelData = new object[]{CardModel.Instance};
        base.InitMediator();
    }
}
