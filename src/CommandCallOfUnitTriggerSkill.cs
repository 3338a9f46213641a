/*
 * Summons an invincible unit with id Parameter2 for the trigger, passing 99 as the fourth creation
 * argument. The callback places it by the Ext stance and can lock it onto the first target. It
 * then marks it IsOnceSkill, calls Born, and immediately executes its skill Parameter1.
 */
using System.Collections.Generic;
using EnumLibrary;
using UnityEngine;

public class CommandCallOfUnitTriggerSkill : BaseCommand {
	public CommandCallOfUnitTriggerSkill():base()
	{
	}

	protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
		var config = SwitchUtil.ExtConfigAnalysis(OPerationData.Ext);
        int stance = 0;
		bool lockTarget = false;
		if(config.ContainsKey("stance"))
        {
            // A non-integer stance throws in int.Parse; a missing one logs an error and falls
            // through the switch with no placement.
            stance = int.Parse(config["stance"]);
        }else
        {
            Debug.LogError("找不到站位信息！");
		}
		// lockTarget is enabled by the key's presence alone; its value is ignored.
		if(config.ContainsKey("lockTarget"))
		{
			lockTarget = true;
		}
        Debuger.LogWarning("CommandLevel:"+CommandLevel);
		UnitManager.GetInstance().CreateCallOfUnit(Trigger, CommandLevel, (int)OPerationData.Parameter2, 99f, true, new Color(0, 0, 0), (Unit ghost) =>
		{
			Vector3 pos = Trigger.Owner.GetPosition();
			pos.y = 0;
			switch (stance) 
			{
			// Stance 1 needs a first target. The unit goes past it along the owner-to-target line
			// by the distance plus both radii plus its own ATK_DISTANCE; owner at the origin,
			// target at (4,0,0), radii 0.5 and range 1 give (6,0,0).
			case 1:
				var target = Targets[0];
				float distance = Vector3.Distance(target.GetPosition(), Trigger.Owner.GetPosition());
				Vector3 direction = target.GetPosition() - Trigger.Owner.GetPosition();
				direction.Normalize();
				ghost.SteeringComp.SetPosition(pos + (distance + target.GetRadius() + ghost.GetRadius() + ghost.AttributeComp.Prop.GetRealProp(UnitPropType.ATK_DISTANCE)) * direction);
				ghost.SteeringComp.FaceTo(target);
				break;
			// Stance 2 copies the owner's ground position and rotation.
			case 2:
				ghost.SteeringComp.SetPosition(pos);
				ghost.SteeringComp.FaceTo(Trigger.Owner.transform.rotation);
				break;
			// Stance 3 allows up to 1 of sideways jitter, twice the range the two count-based
			// summon commands use.
			case 3:
				var callPosition = pos + Trigger.Owner.transform.right * UnityEngine.Random.Range(-1f, 1f
												) + Trigger.Owner.transform.forward * (ghost.GetRadius() + Trigger.Owner.GetRadius());
				ghost.SteeringComp.SetPosition(callPosition);
				ghost.SteeringComp.FaceTo(Trigger.Owner.transform.forward);
				break;
			case 4:
				Vector4 battleArea = BattleApp.MovingLimit;
				float center = (battleArea.z + battleArea.w) * 0.5f;
				float middle = (battleArea.x + battleArea.y) * 0.5f;
				pos.x = center + UnityEngine.Random.Range(-1f, 1f);
				pos.z = middle + UnityEngine.Random.Range(-1f, 1f);
				ghost.SteeringComp.SetPosition(pos);
				break;
			}
            // The effect reads the ghost's position after placement, so it follows whichever
            // stance ran.
            EffectManager.GetInstance().ShowGeneralEffect(EffectManager.EFFECT_CLONE_SHOW_HIDE, ghost.GetPosition(), Vector3.zero);
			if(lockTarget)
			{
				ghost.AiComp.ChangeActionModel(ActionModel.LOCK_ATTACK_MODEL, Targets[0]);
			}
            // The flag is set and placement done before Born, and the skill executes only after
            // Born.
            ghost.IsOnceSkill = true;
            ghost.Born();
			ghost.SkillComp.GetSkillById((int)OPerationData.Parameter1).Execute();
		});
	}
}
