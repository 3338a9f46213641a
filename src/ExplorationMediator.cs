/*
 * Mediator of the exploration activity screen. No model object; it routes no packet (84 has no
 * parser).
 */
public class ExplorationMediator : BaseMediator
{
    public ExplorationMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.EXPLORATION;
        LUAName = ModulesLibs.EXPLORATION;
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
