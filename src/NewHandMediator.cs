/// <summary>
/// Mediator using NEWHAND_GUIDE for NAME and LUAName, and leaving ModelData unset.
/// </summary>
public class NewHandMediator : BaseMediator {

    protected override void InitMediator()
    {
        NAME = ModulesLibs.NEWHAND_GUIDE;
        LUAName = ModulesLibs.NEWHAND_GUIDE;
        base.InitMediator();
    }
}
