/*
 * Computes a tenacity adjustment from the base TENACITY, truncated to int, times Parameter2 plus
 * Parameter1; for example, 25 * 0.4 + 5 = 15.
 */
using UnityEngine;

public class CommandChangeTenacity : BaseCommand
{

    public CommandChangeTenacity()
    {
        CalPropType = UnitPropType.TENACITY;
    }
    public override object Calculate(int TargetId = 0, params object[] Params  )
    {
        float ret = 0f;

        Unit target = UnitManager.GetInstance().GetUnitByUID(TargetId);

        int tenacity = (int)target.AttributeComp.Prop.GetBaseProp(UnitPropType.TENACITY);

        ret = tenacity * OPerationData.Parameter2 + OPerationData.Parameter1;

        return ret;
    }
}
