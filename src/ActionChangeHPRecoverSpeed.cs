/*
 * Computes an HP recovery speed adjustment for a unit: its base HP_RECOVERY_SPEED, truncated to
 * int, times Parameter2 plus Parameter1.
 */
using UnityEngine;

public class ActionChangeHPRecoverSpeed : BaseCommand
{
    public ActionChangeHPRecoverSpeed()
    {
        CalPropType = UnitPropType.HP_RECOVERY_SPEED;
    }
    public override object Calculate(int TargetId = 0, params object[] Params )
    {
        float ret = 0f;

        Unit target = UnitManager.GetInstance().GetUnitByUID(TargetId);

        int speed = (int)target.AttributeComp.Prop.GetBaseProp(UnitPropType.HP_RECOVERY_SPEED);

        // Example: a base of 12.8 truncates to 12, so Parameter2 0.5 and Parameter1 3 give 12 *
        // 0.5 + 3 = 9.
        ret = speed * OPerationData.Parameter2 + OPerationData.Parameter1;

        return ret;
    }
}
