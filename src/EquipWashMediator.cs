/*
 * Mediator of the equipWash equipment screen. No model object (equipment lives in Leader.AllEquipData,
 * kept current by bag packet 37); it routes no packet (81 has no parser).
 */
public class EquipWashMediator : BaseMediator
{
    public EquipWashMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.EQUIP_WASH;
        LUAName = ModulesLibs.EQUIP_WASH;
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
