/*
 * Raises physical attack by Parameter1 + Parameter2 × base ATK_PHY; ClearState subtracts the
 * amount recomputed from the base at that moment.
 */
using System.Collections.Generic;
using UnityEngine;

public class CommandChangeAttack : BaseCommand {
	public CommandChangeAttack():base()
	{
		CalPropType = UnitPropType.ATK_PHY;
    }
	#region 重载
	//实现计算接口
	public override object Calculate(int TargetId = 0, params object[] Params)
	{
		float value = 0;
		Unit target = UnitManager.GetInstance ().GetUnitByUID(TargetId);
		// Calculate truncates the base to int first; base 200.7 with Parameter1 10 and Parameter2
		// 0.1 gives 30.
		int atk = (int)target.AttributeComp.Prop.GetBaseProp (UnitPropType.ATK_PHY);
		value = atk * OPerationData.Parameter2 + OPerationData.Parameter1;

		return value;
	}
	#endregion
	protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
	{
		base.OnExcuteCMD(Trigger, Targets, Params);
		var atk = Trigger.GetBaseProp(UnitPropType.ATK_PHY);
		Trigger.ChangePropertyValue (UnitPropType.ATK_PHY, OPerationData.Parameter1 + OPerationData.Parameter2 * atk,0);
    }

    public override void ClearState(Unit Target)
    {
        base.ClearState(Target);
        // The removal equals the addition only while base ATK_PHY is unchanged since execution.
        var atk = Target.AttributeComp.Prop.GetBaseProp(UnitPropType.ATK_PHY);
        Target.AttributeComp.Prop.ChangePropertyValue(UnitPropType.ATK_PHY, -(OPerationData.Parameter1 + atk* OPerationData.Parameter2),0);
    }
}
