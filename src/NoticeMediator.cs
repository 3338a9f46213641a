/// <summary>
/// Mediator using NOTICE for NAME and LUAName. NOTICE has no ModuleToResourceDic entry.
/// </summary>
public class NoticeMediator : BaseMediator {

    protected override void InitMediator()
    {
        NAME = ModulesLibs.NOTICE;
        LUAName = ModulesLibs.NOTICE;
        base.InitMediator();
    }


}
