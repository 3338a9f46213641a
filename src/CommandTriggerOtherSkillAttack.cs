/*
 * Starts an attached skill trigger on the trigger's owner for the skill id in the first parameter.
 * It lasts as long as the skill whose id is in Params[0] and uses that skill's level.
 */
using System.Collections.Generic;
using UnityEngine;

public class CommandTriggerOtherSkillAttack : BaseCommand
{
    public CommandTriggerOtherSkillAttack()
    {

    }

    #region 技能命令的逻辑处理重写BaseCommand的函数

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);
        int triggerSkilId = (int)Params[0];//触发本命令的技能的id
        int attachSkilId = (int)OPerationData.Parameter1;//域或者部署技能id(域效果中执行这个命令)
       
        BaseSkill triggerSkill = Trigger.Owner.SkillComp.GetSkillById(triggerSkilId);
      
        float lastTime = triggerSkill.Config.GetBaseProperty(SkillAndBuffPropType.SKILL_LAST_TIME);
        float frequency = triggerSkill.Config.GetBaseProperty(SkillAndBuffPropType.SKILL_TRIGGER_FREQUENCY);

        // A frequency of 0 passes 1 and 0 as the next two arguments; any other frequency passes 0
        // and the frequency itself.
        if (frequency == 0)
        {
            Factory.CreateAttachSkillTrigger(attachSkilId, Trigger.Owner, lastTime, 1, 0, triggerSkill.SkillLevel);
        }
        else
        {

            Factory.CreateAttachSkillTrigger(attachSkilId, Trigger.Owner, lastTime, 0, frequency, triggerSkill.SkillLevel);

        }
    }
  
    #endregion
}
