/*
 * Mediator of the three_brushes activity screen with ThreeBrushesModel as model. Its battle reply
 * THREE_BRUSH_BATTLE_RESPONSE comes from packet 47 sub-type 7 (BagData.responseComposeResult, routed
 * by BagTipsMediator).
 */
public class ThreeBrushesMediator : BaseMediator
{
    public ThreeBrushesMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.THREE_BRUSHES;
        LUAName = ModulesLibs.THREE_BRUSHES;
        ModelData = ThreeBrushesModel.Instance;
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
