/*
 * Mediator of the equipSuit equipment screen. No model object (equipment lives in Leader.AllEquipData,
 * kept current by bag packet 37); it routes no packet (81 has no parser).
 */
public class EquipSuitMediator : BaseMediator
{
    public EquipSuitMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.EQUIP_SUIT;
        LUAName = ModulesLibs.EQUIP_SUIT;
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
