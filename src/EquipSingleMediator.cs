/*
 * Mediator of the equipSingle equipment screen. No model object (equipment lives in
 * Leader.AllEquipData, kept current by bag packet 37); it routes no packet (81 has no parser).
 */
public class EquipSingleMediator : BaseMediator
{
    public EquipSingleMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.EQUIP_SINGLE;
        LUAName = ModulesLibs.EQUIP_SINGLE;
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
