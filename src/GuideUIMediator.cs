/*
 * Mediator of the non-visual guideUI module: it has no panel of its own, so every message it
 * receives (the guide messages, plus any its Lua lists) goes on to GuideUIManager.HandleGuideMsg.
 */
public class GuideUIMediator : BaseMediator
{
    public GuideUIMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.GUIDEUI;
        LUAName = ModulesLibs.GUIDEUI;
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        PushListenerType(GuideUIManager.GUIDE_MSG_SHOW_VIEW);
        PushListenerType(GuideUIManager.GUIDE_MSG_TIPS);
        base.CRegisterAllNotification();
    }

    public override void HandleNotification(string InfoName, object Data)
    {
        GuideUIManager.Instance.HandleGuideMsg(InfoName, Data);
    }
}
