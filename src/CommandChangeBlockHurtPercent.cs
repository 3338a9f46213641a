/*
 * Adjusts the block damage-reduction factor that CommandAttack multiplies into blocked hits by
 * Parameter1 + Parameter2 × the base value; ClearState subtracts the recomputed amount.
 */
using System.Collections.Generic;
using UnityEngine;

public class CommandChangeBlockHurtPercent : BaseCommand {
	public CommandChangeBlockHurtPercent():base()
	{
		CalPropType = UnitPropType.BLOCK_HURT_PERCENT;
    }

	#region 重载
	//实现计算接口
	public override object Calculate(int TargetId = 0, params object[] Params)
	{
		float value = 0;
		Unit target = UnitManager.GetInstance ().GetUnitByUID(TargetId);
		// In Calculate, execution and ClearState alike, the base is truncated to int before
		// scaling; base 2.7 with Parameter1 0.1 and Parameter2 0.5 gives 0.1 + 0.5 × 2 = 1.1.
		int blockHurtPercent = (int)target.AttributeComp.Prop.GetBaseProp (UnitPropType.BLOCK_HURT_PERCENT);
		value = blockHurtPercent * OPerationData.Parameter2 + OPerationData.Parameter1;
		return value;
	}
	#endregion
	protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
	{
		base.OnExcuteCMD(Trigger, Targets, Params);
		float blockHurtPercent = (int)Trigger.GetBaseProp (UnitPropType.BLOCK_HURT_PERCENT);
		Trigger.ChangePropertyValue (UnitPropType.BLOCK_HURT_PERCENT, OPerationData.Parameter1 + OPerationData.Parameter2 * blockHurtPercent,0);
    }

    public override void ClearState(Unit Target)
    {
        base.ClearState(Target);
        var blockHurtPercent = (int)Target.AttributeComp.Prop.GetBaseProp(UnitPropType.BLOCK_HURT_PERCENT);
        Target.AttributeComp.Prop.ChangePropertyValue(UnitPropType.BLOCK_HURT_PERCENT, -(OPerationData.Parameter1 + OPerationData.Parameter2 * blockHurtPercent),0);
    }
}
