/************************************
 * 功能：修改指定目标的暴击
 * ***********************************/
using System.Collections.Generic;

public class CommandChangeCritPercent : BaseCommand
{

    public CommandChangeCritPercent()
    {
        CalPropType = UnitPropType.CRI_RATE_PHY;
    }

    /// <summary>
    /// Keeps the base CRI_RATE_PHY as a float, so the result is not truncated; for example, a base
    /// of 0.2 with Parameter2 0.5 and Parameter1 0.05 gives 0.15.
    /// </summary>
    public override object Calculate(int TargetId = 0, params object[] Params)
    {
        float ret = 0f;

        Unit target = UnitManager.GetInstance().GetUnitByUID(TargetId);

        float cri = target.AttributeComp.Prop.GetBaseProp(UnitPropType.CRI_RATE_PHY);

        ret = cri * OPerationData.Parameter2 + OPerationData.Parameter1;

        return ret;
    }
    /// <summary>
    /// Reads the Trigger's base crit rate first, then adds Parameter1 plus Parameter2 times that
    /// value as a single delta.
    /// </summary>
    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);

        float curVal = Trigger.GetBaseProp(UnitPropType.CRI_RATE_PHY);

        Trigger.ChangePropertyValue(UnitPropType.CRI_RATE_PHY , OPerationData.Parameter1 + OPerationData.Parameter2 * curVal);
    }
    /// <summary>
    /// Subtracts Parameter1 plus Parameter2 times the target's base CRI_RATE_PHY, using the base
    /// value read at the moment of clearing.
    /// </summary>
    public override void ClearState(Unit Target)
    {
        base.ClearState(Target);

        float curVal = Target.AttributeComp.Prop.GetBaseProp(UnitPropType.CRI_RATE_PHY);

        Target.AttributeComp.Prop.ChangePropertyValue(UnitPropType.CRI_RATE_PHY, -(OPerationData.Parameter1 + curVal * OPerationData.Parameter2));
    }
}
