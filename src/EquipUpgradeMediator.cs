/*
 * Mediator of the equipUpgrade equipment screen. No model object (equipment lives in
 * Leader.AllEquipData, kept current by bag packet 37); it routes no packet (81 has no parser).
 */
public class EquipUpgradeMediator : BaseMediator
{
    public EquipUpgradeMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.EQUIP_UPGRADE;
        LUAName = ModulesLibs.EQUIP_UPGRADE;
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
