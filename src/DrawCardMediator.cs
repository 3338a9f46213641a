/*
 * Named drawCard, using DrawCardModel.Instance directly as model data rather than wrapping it in
 * an array.
 */
using cambrian.Net;

public class DrawCardMediator : BaseMediator
{
    public DrawCardMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = "drawCard";
        LUAName = "drawCard";
        ModelData = DrawCardModel.Instance;
        base.InitMediator();
    }
}
