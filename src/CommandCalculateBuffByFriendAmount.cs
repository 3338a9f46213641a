/*
 * Keeps a buff on the trigger's owner whose stack count tracks how many units are alive on the
 * trigger's starting side.
 */
using System.Collections.Generic;
using EnumLibrary;
using UnityEngine;

public class CommandCalculateBuffByFriendAmount : BaseCommand {
	public CommandCalculateBuffByFriendAmount():base()
	{
    }

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);

        int living;
        // Left counts living heroes; any other side counts living monsters.
        if(Trigger.InitSide == UnitSideType.Left)
        {
            living = UnitManager.GetInstance().GetInitLeftHerosByLifeState(UnitLifeState.Living).Count;
        }else
        {
            living = UnitManager.GetInstance().GetInitRightMonstersByLifeState(UnitLifeState.Living).Count;
        }
		//关联一个buff
		int buffId = (int)OPerationData.Parameter1;
		// Only an existing buff gets its stack count set, e.g. 4 living gives 3. When the buff is
		// absent it is added with LastTime parsed as a float, and the stack count is not touched
		// in this call.
		var buff = Trigger.Owner.BuffComp.GetBuffById(buffId);
		if(buff != null)
		{
            //叠加层为友方数量-1
            buff.LayCount = living - 1;
		}else if(Trigger != null)
		{
            Trigger.Owner.BuffComp.Add(buffId, Trigger.Uid, CommandLevel, float.Parse(OPerationData.LastTime));
        }
    }
}
