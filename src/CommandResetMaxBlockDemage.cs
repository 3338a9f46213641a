/*
 * Returns an adjustment that cancels a unit's block-max-damage value: the negated, truncated value
 * when it is positive, otherwise 0.
 */
using UnityEngine;

public class CommandResetMaxBlockDemage : BaseCommand
{
    public CommandResetMaxBlockDemage()
    {
    }

    #region override

    public override object Calculate(int TargetId, params object[] Params)
    {
        float retNum = 0f;
        Unit target = UnitManager.GetInstance().GetUnitByUID(TargetId);
        int baseNum = (int)target.AttributeComp.Prop.GetRealProp(UnitPropType.BLOCK_MAX_DAMAGE);
        // E.g. 35.7 truncates to 35 and returns -35; zero or negative gives 0.
        retNum = baseNum > 0 ? -baseNum : 0;
        return retNum;
    }
    #endregion
}
