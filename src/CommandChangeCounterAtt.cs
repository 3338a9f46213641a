/*
 * Computes a counter-attack adjustment as the unit's base COUNTER_ATT, truncated to int, times
 * Parameter2 plus Parameter1.
 */
using UnityEngine;

public class CommandChangeCounterAtt : BaseCommand
{
    public CommandChangeCounterAtt()
    {
        CalPropType = UnitPropType.COUNTER_ATT;
    }
    public override object Calculate(int TargetId = 0, params object[] Params)
    {
        float ret = 0f;

        Unit target = UnitManager.GetInstance().GetUnitByUID(TargetId);

        int att = (int)target.AttributeComp.Prop.GetBaseProp(UnitPropType.COUNTER_ATT);

        // Example: a base of 40 with Parameter2 0.25 and Parameter1 10 gives 20.
        ret = att * OPerationData.Parameter2 + OPerationData.Parameter1;

        return ret;
    }
}
