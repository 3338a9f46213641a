/*
 * Works on a unit's current HP. Calculate derives an amount either from an attacker's physical
 * attack or from the unit's own base CUR_HP. Execution adds only the flat Parameter1, and clearing
 * subtracts that same Parameter1.
 */
using UnityEngine;
using System.Collections.Generic;

public class CommandChangeCurHp : BaseCommand
{

    public CommandChangeCurHp()
    {
        CalPropType = UnitPropType.CUR_HP;
    }


    public override object Calculate(int TargetId = 0, params object[] Params)
    {
        float ret = 0f;

        int extraTargetId = 0;
        // When Params[1] is present, it must be a boxed int holding a second unit's id; any other
        // boxed type fails the unboxing cast and throws.
        if (Params.Length > 1)
        {
            extraTargetId = (int)Params[1];
        }

        // All three conditions must hold: Parameter1 is 0, Parameter2 is negative, and the extra
        // id is nonzero. For example, an attack of 200 with Parameter2 -0.5 gives -100.
        if (OPerationData.Parameter1 == 0 && OPerationData.Parameter2 < 0 && extraTargetId != 0)
        {
            // 根据攻击方物理攻击力回血
            float rate = OPerationData.Parameter2;

            UnitPropData data = UnitManager.GetInstance().GetData(extraTargetId);

            float att = data.GetRealProp(UnitPropType.ATK_PHY);

            ret = att * rate;

        }
        else
        {
            Unit target = UnitManager.GetInstance().GetUnitByUID(TargetId);

            float hp = target.AttributeComp.Prop.GetBaseProp(UnitPropType.CUR_HP);

            // For example, a base HP of 800 with Parameter2 0.1 and Parameter1 20 gives 100.
            ret = hp * OPerationData.Parameter2 + OPerationData.Parameter1;
        }


        return ret;
    }


    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);


        Trigger.ChangePropertyValue(UnitPropType.CUR_HP, OPerationData.Parameter1);
    }


    public override void ClearState(Unit Target)
    {
        base.ClearState(Target);

        // Removes exactly the Parameter1 that execution added; the value from Calculate plays no
        // part in clearing.
        Target.AttributeComp.Prop.ChangePropertyValue(UnitPropType.CUR_HP, -OPerationData.Parameter1);
    }
}
