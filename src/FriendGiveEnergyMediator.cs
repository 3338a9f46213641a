/*
 * Mediator of the haoyou_zengsongtili screen (energy to give), sharing SocialModel with the social
 * screen. Packets 71/72 stay routed by SocialMediator; their "71"/"72" broadcasts reach this screen
 * when its Lua lists them.
 */
public class FriendGiveEnergyMediator : BaseMediator
{
    public FriendGiveEnergyMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.FRIEND_GIVE_ENERGY;
        LUAName = ModulesLibs.FRIEND_GIVE_ENERGY;
        ModelData = SocialModel.Instance;
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
