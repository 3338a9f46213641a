/*
 * Mediator of the haoyou_shenqing screen (friend requests), sharing SocialModel with the social
 * screen. Packets 71/72 stay routed by SocialMediator; their "71"/"72" broadcasts reach this screen
 * when its Lua lists them.
 */
public class FriendApplyMediator : BaseMediator
{
    public FriendApplyMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.FRIEND_APPLY;
        LUAName = ModulesLibs.FRIEND_APPLY;
        ModelData = SocialModel.Instance;
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
