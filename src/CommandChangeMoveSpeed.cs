/*
 * Computes a move speed adjustment from the float base MOV_SPEED, times Parameter2 plus
 * Parameter1; for example, 5 * 0.2 + 1 = 2.
 */
using UnityEngine;

public class CommandChangeMoveSpeed : BaseCommand
{
    public CommandChangeMoveSpeed()
    {
        CalPropType = UnitPropType.MOV_SPEED;
    }
    public override object Calculate(int TargetId = 0, params object[] Params )
    {
        float ret = 0f;

        Unit target = UnitManager.GetInstance().GetUnitByUID(TargetId);

        float mov = target.AttributeComp.Prop.GetBaseProp(UnitPropType.MOV_SPEED);

       

        ret = mov * OPerationData.Parameter2 + OPerationData.Parameter1;

        return ret;
    }
}
