/*
 * Computes a defence adjustment from the unit's base DEF_PHY, kept as a float, as base times
 * Parameter2 plus Parameter1; for example, 50 * 0.2 + 5 = 15.
 */
using UnityEngine;

public class CommandChangeDefence : BaseCommand
{
    public CommandChangeDefence()
    {
        CalPropType = UnitPropType.DEF_PHY;
    }
    public override object Calculate(int TargetId = 0, params object[] Params)
    {
        float ret = 0f;

        Unit target = UnitManager.GetInstance().GetUnitByUID(TargetId);

        float def = target.AttributeComp.Prop.GetBaseProp(UnitPropType.DEF_PHY);

        ret = def * OPerationData.Parameter2 + OPerationData.Parameter1;

        return ret;
    }
}
