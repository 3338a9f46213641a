/*
 * Computes MAX_LEVEL from the real value, not the base, truncated to int, times Parameter2 plus
 * Parameter1.
 */
using UnityEngine;

public class CommandChangeMaxLevel : BaseCommand
{

    public CommandChangeMaxLevel()
    {
        CalPropType = UnitPropType.MAX_LEVEL;
    }

    public override object Calculate(int TargetId = 0, params object[] Params)
    {
        float ret = 0f;

        Unit target = UnitManager.GetInstance().GetUnitByUID(TargetId);

        int total = (int)target.AttributeComp.Prop.GetRealProp(UnitPropType.MAX_LEVEL);

        ret = total * OPerationData.Parameter2 + OPerationData.Parameter1;

        return ret;
    }

}
