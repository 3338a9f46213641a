/*
 * Mediator of the haoyou_lingqutili screen (energy to collect), sharing SocialModel with the social
 * screen. Packets 71/72 stay routed by SocialMediator; their "71"/"72" broadcasts reach this screen
 * when its Lua lists them.
 */
public class FriendGetEnergyMediator : BaseMediator
{
    public FriendGetEnergyMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.FRIEND_GET_ENERGY;
        LUAName = ModulesLibs.FRIEND_GET_ENERGY;
        ModelData = SocialModel.Instance;
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
