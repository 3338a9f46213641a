/*
 * Reads BLOCK_RATE rather than any other rate property, returning base times Parameter2 plus
 * Parameter1; for example, 0.1 * 2 + 0.05 = 0.25.
 */
using UnityEngine;

public class CommandChangeDodge : BaseCommand
{
    public CommandChangeDodge()
    {
        CalPropType = UnitPropType.BLOCK_RATE;
    }
    public override object Calculate(int TargetId = 0, params object[] Params)
    {
        float ret = 0f;

        Unit target = UnitManager.GetInstance().GetUnitByUID(TargetId);

        float dodge = target.AttributeComp.Prop.GetBaseProp(UnitPropType.BLOCK_RATE);

        ret = dodge * OPerationData.Parameter2 + OPerationData.Parameter1;

        return ret;
    }
}
