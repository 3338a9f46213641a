/*
 * Computes an adjustment from the unit's base SHOUSHEN_PERCENT, truncated to int, times Parameter2
 * plus Parameter1; for example, 30 * 0.5 + 2 = 17.
 */
using UnityEngine;

public class CommandChangeShouShenPercent : BaseCommand
{

    public CommandChangeShouShenPercent()
    {
        CalPropType = UnitPropType.SHOUSHEN_PERCENT;
    }
    public override object Calculate(int TargetId = 0, params object[] Params)
    {
        float ret = 0f;

        Unit target = UnitManager.GetInstance().GetUnitByUID(TargetId);

        int shoushen = (int)target.AttributeComp.Prop.GetBaseProp(UnitPropType.SHOUSHEN_PERCENT);

        ret = shoushen * OPerationData.Parameter2 + OPerationData.Parameter1;

        return ret;
    }
}
